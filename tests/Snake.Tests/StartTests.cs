using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

namespace Snake.Tests
{
    // The start (job 1), as Host drives it: the scene that holds Game is loaded and the frame loop runs, in dev mode
    // (Resources/envBuildConfig) with PlayerPrefs "username" = "mock" and no saved player, so the dev login dialog logs
    // in offline (MockLoginSequence, MockGameRpcService) and a new player lands in the tutorial battle or the main dialog.
    [Collection("PlayerLoop")]
    public class StartTests
    {
        private static readonly string[] Reached = { "MainDialog", "WaitingToStartDialog", "BattleHud", "TutorialBattleHud" };

        [Fact]
        public void OfflineStartWithMockReachesTheTutorialBattleOrTheMainDialog()
        {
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
                string reached = null;
                for (int frame = 0; frame < 600 && reached == null; frame++)
                {
                    PlayerLoop.RunFrame();
                    foreach (Transform dialog in scene.dialogs)
                        foreach (var component in dialog.GetComponents<MonoBehaviour>())
                        {
                            var name = component.GetType().Name;
                            if (!seen.Contains(name)) seen.Add(name);
                            if (Array.IndexOf(Reached, name) >= 0) reached = name;
                        }
                }

                Assert.True(reached != null, "dialogs seen: " + string.Join(", ", seen) + "; errors: " + string.Join(" | ", errors));
                Assert.Contains("DevLoginDialog", seen);
                Assert.Empty(errors);
            }
            finally
            {
                Application.logMessageReceived -= onLog;
            }
        }
    }
}
