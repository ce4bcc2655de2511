using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

namespace Snake.Tests
{
    // The start (job 1), as Host drives it: the scene that holds Game is loaded and the frame loop runs, in dev mode
    // (Resources/envBuildConfig) with PlayerPrefs "username" = "mock" and no saved player, so the dev login dialog logs
    // in offline (MockLoginSequence, MockGameRpcService) and a new player is sent to the tutorial battle: through its
    // lobby (GlobalContext.StartSinglePlayerBattle) the battle is made on the device and its tutorial HUD opens.
    [Collection("PlayerLoop")]
    public class StartTests
    {

        [Fact]
        public void OfflineStartWithMockTakesANewPlayerIntoTheTutorialBattle()
        {
            var persistentDataPath = Application.persistentDataPath;
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "snake-start-" + Guid.NewGuid().ToString("N"));
            PlayerLoop.Reset();
            PlayerPrefs.SetString("username", "mock");
            var errors = new List<string>();
            Application.LogCallback onLog = (condition, stackTrace, type) =>
            {
                if (type == LogType.Error || type == LogType.Exception) errors.Add(condition);
            };
            Application.logMessageReceived += onLog;
            try
            {
                var scene = GameScene.Load();
                var seen = new List<string>();
                var open = new List<string>();
                for (int frame = 0; frame < 300 && !open.Contains("TutorialBattleHud"); frame++)
                {
                    PlayerLoop.RunFrame();
                    open.Clear();
                    foreach (Transform dialog in scene.dialogs)
                        foreach (var component in dialog.GetComponents<MonoBehaviour>())
                            open.Add(component.GetType().Name);
                    foreach (var name in open)
                        if (!seen.Contains(name)) seen.Add(name);
                }

                var shown = "dialogs seen: " + string.Join(", ", seen) + "; errors: " + string.Join(" | ", new HashSet<string>(errors));
                Assert.True(seen.Contains("DevLoginDialog"), shown);
                Assert.True(seen.Contains("WaitingForPlayersDialog"), shown);
                Assert.True(open.Contains("TutorialBattleHud") && !open.Contains("DevLoginDialog"), shown);
                Assert.True(errors.Count == 0, shown);
            }
            finally
            {
                Application.logMessageReceived -= onLog;
                Application.persistentDataPath = persistentDataPath;
                PlayerLoop.Reset();
            }
        }
    }
}
