// The start: does Unity's part for the scene that holds Game and no more. It loads the scene (GameScene), then runs
// the engine stand-in's frame loop (UnityEngine.PlayerLoop) until the frame limit, or without one until stopped
// (Ctrl+C), at the frame rate the game asks for (Application.targetFrameRate), as a player does.
//   dotnet run --project Host -- [--user NAME] [--frames N]
//   dotnet run --project Host -- --server
//   --user NAME   writes PlayerPrefs "username" before the first frame (the name the dev login dialog offers and
//                 GameReloader logs in again with; "mock" logs in offline)
//   --frames N    stops after N frames; the game quits as Unity quits it, network threads and all
//   --server      runs the game's servers' stand-in (stubs/GameServer) instead of the game, on the ports of the
//                 build's envBuildConfig (game server: TCP, battle server: UDP), until stopped (Ctrl+C)
// The engine stand-in prints the game's log (Debug.Log and the rest) as it comes; Host adds the stack of an
// exception, and the dialogs as they open and close in the scene's dialog container, as the hierarchy shows them.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string user = null;
		int frames = 0;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--user" && i + 1 < args.Length) user = args[++i];
			else if (args[i] == "--frames" && i + 1 < args.Length && int.TryParse(args[++i], out frames) && frames > 0) { }
			else if (args[i] == "--server" && args.Length == 1) return RunServer();
			else
			{
				Console.Error.WriteLine("usage: Host [--user NAME] [--frames N] | Host --server");
				return 2;
			}
		}

		Application.logMessageReceived += (condition, stackTrace, type) =>
		{
			if (type == LogType.Exception) Console.Error.WriteLine(stackTrace);
		};
		if (user != null)
		{
			PlayerPrefs.SetString("username", user);
			PlayerPrefs.Save();
		}

		var scene = GameScene.Load();
		var shown = new List<string>();
		var clock = Stopwatch.StartNew();
		for (int frame = 1; frames == 0 || frame <= frames; frame++)
		{
			PlayerLoop.RunFrame();
			PrintDialogs(scene, shown, frame);
			if (frames == 0 && Application.targetFrameRate > 0)
			{
				var wait = frame * 1000L / Application.targetFrameRate - clock.ElapsedMilliseconds;
				if (wait > 0) Thread.Sleep((int)wait);
			}
		}
		PlayerPrefs.Save();
		Environment.Exit(0);
		return 0;
	}

	static int RunServer()
	{
		var config = JsonFx.Json.JsonReader.Deserialize<EnvBuildConfig>(Resources.Load<TextAsset>("envBuildConfig").text);
		using (var server = new GameServer.LoopbackGameServer(config.gameNetConfig.port, config.battleNetConfig.port))
		{
			Console.WriteLine("[Host] game server on 127.0.0.1:" + server.TcpPort + " (TCP), battle server on 127.0.0.1:" + server.UdpPort + " (UDP)");
			Thread.Sleep(Timeout.Infinite);
		}
		return 0;
	}

	static void PrintDialogs(GameScene scene, List<string> shown, int frame)
	{
		var now = new List<string>();
		foreach (Transform dialog in scene.dialogs)
			if (dialog.gameObject.activeSelf) now.Add(dialog.name);
		foreach (var name in now)
			if (!shown.Contains(name)) Console.WriteLine("[Host] frame " + frame + ": dialog shown: " + name);
		foreach (var name in shown)
			if (!now.Contains(name)) Console.WriteLine("[Host] frame " + frame + ": dialog closed: " + name);
		shown.Clear();
		shown.AddRange(now);
	}
}
