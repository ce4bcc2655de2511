using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Snake.Tests
{
    // The start (job 1), as Host drives it: the scene that holds Game is loaded and the frame loop runs, in dev mode
    // (Resources/envBuildConfig) with PlayerPrefs "username" = "mock" and no saved player, so the dev login dialog logs
    // in offline (MockLoginSequence, MockGameRpcService). A new player is sent to the tutorial battle: through its lobby
    // (GlobalContext.StartSinglePlayerBattle) the battle is made on the device and its tutorial HUD opens. With the
    // debug switch SkipTutorial on, the player has finished the tutorial and the main dialog opens with its panels; the
    // test puts in what those prefabs hold and a blank placeholder does not (MainDialogPrefabContent).
    [Collection("PlayerLoop")]
    public class StartTests
    {
        // runs the start until the named dialog is open (or 300 frames), then 30 frames more; returns the dialogs seen, in
        // order, and hands the scene's dialogs to atEnd
        private static List<string> RunStart(string until, bool skipTutorial, out List<string> open, out List<string> errors,
            Action prefabs = null, Action<Transform> atEnd = null)
        {
            var persistentDataPath = Application.persistentDataPath;
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "snake-start-" + Guid.NewGuid().ToString("N"));
            PlayerLoop.Reset();
            if (prefabs != null) prefabs();
            PlayerPrefs.SetString("username", "mock");
            new FlagsService().SetFlag(FlagsService.Flag.SkipTutorial, skipTutorial);
            var logged = new List<string>();
            Application.LogCallback onLog = (condition, stackTrace, type) =>
            {
                if (type == LogType.Error || type == LogType.Exception) logged.Add(condition + stackTrace);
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
                PlayerLoop.RunFrames(30);
                if (atEnd != null) atEnd(scene.dialogs);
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

        private static object Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        private static void SetField(object target, string name, object value)
        {
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }

        private static readonly MainDialog.PanelType[] MainPanels =
            { MainDialog.PanelType.Shop, MainDialog.PanelType.Deck, MainDialog.PanelType.PVPMap, MainDialog.PanelType.Map, MainDialog.PanelType.Clan };

        // What the main dialog's prefabs hold (engine assets, not here) and the path reads: the menu bar's buttons with
        // their panel types, the deck panel's three deck toggles, the gacha shop's card colours.
        private static void MainDialogPrefabContent()
        {
            var menuButtonType = typeof(MainDialog).Assembly.GetType("MenuButton");
            var menuBar = Resources.Load<GameObject>("UI/Panel/MenuBar").GetComponent<UIDialogPanel>();
            var buttons = Array.CreateInstance(menuButtonType, MainPanels.Length);
            for (int i = 0; i < MainPanels.Length; i++)
            {
                var button = (Component)Resources.Load("UI/Panel/MenuBar/" + MainPanels[i], menuButtonType);
                SetField(button, "m_Type", MainPanels[i]);
                button.transform.SetParent(menuBar.transform, false);
                buttons.SetValue(button, i);
            }
            SetField(menuBar, "panelButtons", buttons);

            var deckPanel = Resources.Load<BattleDeckPanel>("UI/Panel/BattleDeckPanel");
            var decks = (ToggleButtonGroup)Field(deckPanel, "deckSelectionButtonGroup");
            for (int i = 0; i < 3; i++)
            {
                var toggle = Resources.Load<ToggleButton>("UI/Panel/BattleDeckPanel/Deck" + i);
                SetField(toggle, "m_Group", decks);
                toggle.transform.SetParent(decks.transform, false);
            }

            var shopPanel = Resources.Load<GameObject>("UI/Panel/ShopPanel").GetComponent<UIDialogCanvasPanel>();
            SetField(Field(shopPanel, "gachaShop"), "gachaShopElementColours", new List<Color> { Color.white });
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
            var panels = new List<string>();
            var seen = RunStart("MainDialog", true, out open, out errors, MainDialogPrefabContent, dialogs =>
            {
                foreach (var panelType in MainPanels)
                    panels.Add(dialogs.GetComponentInChildren<MainDialog>().GetPanel(panelType).GetType().Name);
            });

            Assert.True(open.Contains("MainDialog") && !open.Contains("DevLoginDialog"), Shown(seen, errors));
            Assert.DoesNotContain("WaitingForPlayersDialog", seen);
            Assert.True(errors.Count == 0, Shown(seen, errors));
            Assert.Equal(new[] { "ShopPanel", "BattleDeckPanel", "PvPMapPanel", "PVEMapPanel", "AlliancePanel" }, panels);
        }
    }
}
