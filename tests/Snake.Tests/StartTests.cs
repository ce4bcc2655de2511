using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

namespace Snake.Tests
{
    // The start (job 1), as Host drives it: the scene that holds Game is loaded and the frame loop runs, in dev mode
    // (Resources/envBuildConfig) with PlayerPrefs "username" = "mock" and no saved player, so the dev login dialog logs
    // in offline (MockLoginSequence, MockGameRpcService). A new player is sent to the tutorial battle: through its lobby
    // (GlobalContext.StartSinglePlayerBattle) the battle is made on the device and its tutorial HUD opens. With the
    // debug switch SkipTutorial on, the player has finished the tutorial and the main dialog opens (its panels do not
    // all open yet: the prefab UI/Panel/AdventureMapPanel holds PVEMapPanel, which a blank placeholder cannot tell from
    // its name, so the login stops there and its dialog stays).
    [Collection("PlayerLoop")]
    public class StartTests
    {
        // runs the start until the named dialog is open (or 300 frames); returns the dialogs seen, in order
        private static List<string> RunStart(string until, bool skipTutorial, out List<string> open, out List<string> errors)
        {
            var persistentDataPath = Application.persistentDataPath;
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "snake-start-" + Guid.NewGuid().ToString("N"));
            PlayerLoop.Reset();
            PlayerPrefs.SetString("username", "mock");
            new FlagsService().SetFlag(FlagsService.Flag.SkipTutorial, skipTutorial);
            var logged = new List<string>();
            Application.LogCallback onLog = (condition, stackTrace, type) =>
            {
                if (type == LogType.Error || type == LogType.Exception) logged.Add(condition);
            };
            Application.logMessageReceived += onLog;
            var seen = new List<string>();
            open = new List<string>();
            try
            {
                var scene = GameScene.Load();
                for (int frame = 0; frame < 300 && !open.Contains(until); frame++)
                {
                    PlayerLoop.RunFrame();
                    open.Clear();
                    foreach (Transform dialog in scene.dialogs)
                        foreach (var component in dialog.GetComponents<MonoBehaviour>())
                            open.Add(component.GetType().Name);
                    foreach (var name in open)
                        if (!seen.Contains(name)) seen.Add(name);
                }
            }
            finally
            {
                Application.logMessageReceived -= onLog;
                Application.persistentDataPath = persistentDataPath;
                PlayerLoop.Reset();
            }
            errors = logged;
            return seen;
        }

        private static string Shown(List<string> seen, List<string> errors)
        {
            return "dialogs seen: " + string.Join(", ", seen) + "; errors: " + string.Join(" | ", new HashSet<string>(errors));
        }

        [Fact]
        public void OfflineStartWithMockTakesANewPlayerIntoTheTutorialBattle()
        {
            List<string> open, errors;
            var seen = RunStart("TutorialBattleHud", false, out open, out errors);

            Assert.True(seen.Contains("DevLoginDialog") && seen.Contains("WaitingForPlayersDialog"), Shown(seen, errors));
            Assert.True(open.Contains("TutorialBattleHud") && !open.Contains("DevLoginDialog"), Shown(seen, errors));
            Assert.True(errors.Count == 0, Shown(seen, errors));
        }

        [Fact]
        public void OfflineStartWithTheTutorialSkippedOpensTheMainDialog()
        {
            List<string> open, errors;
            var seen = RunStart("MainDialog", true, out open, out errors);

            Assert.True(open.Contains("MainDialog"), Shown(seen, errors));
            Assert.DoesNotContain("WaitingForPlayersDialog", seen);
        }
    }
}
