using System.Linq;
using TMPro;
using Xunit;

namespace Snake.Tests
{
    // A replay's controls in the battle HUD (replayUI), from the start (user "mock", tutorial skipped) with a player's input
    // only. The debug console's own entries (Game/Replay among them) take no player's input here: JBConsole's stand-in
    // has no screen to press (JBCVisibleOnPress) and no menu to tap.
    [Collection("PlayerLoop")]
    public class DebugConsoleTests
    {
        // Pause stops the replay's ticks and Resume goes on; each fast forward doubles the speed; Leave pauses for its
        // confirmation, whose Cancel closes it and whose OK ends the replay on the main dialog (a damage number afloat with it).
        [Fact]
        public void AReplaysPauseResumeFastForwardAndLeaveEachTakeEffect()
        {
            using (var player = Player.Start("mock", true))
            {
                player.UntilShown<MainDialog>();
                MainDialogTests.FollowTheQuestTutorial(player);
                player.Click("PVPMapButton");
                player.Frames(30);
                player.Click("button", player.Shown<PvPMapPanel>().GetComponentsInChildren<PVPMapNodeScrollItem>().First(item => item.worldMapNodeId == "default-1"));
                player.Click("showReplayButton", player.UntilShown<MultiplayerMapMenu>());
                player.Click("watchButton", player.UntilShown<ReplayPopup>().GetComponentInChildren<ReplayScrollItem>());
                var hud = player.UntilShown<BattleHud>();
                var battle = ((BattleReplayManager)player.globalContext.GetGameContainer().GetCurrentBattleSession()).GetComponentInChildren<BattleContext>();
                System.Func<string, long> ticksOver60FramesAfter = (button) =>
                {
                    player.Click(button, hud);
                    long tick = battle.battleModel.GetCurrentTickNum();
                    player.Frames(60);
                    return battle.battleModel.GetCurrentTickNum() - tick;
                };

                Assert.Equal(0, ticksOver60FramesAfter("btnPauseReplay"));
                long normal = ticksOver60FramesAfter("btnResumeReplay");
                Assert.True(normal > 0);
                Assert.InRange(ticksOver60FramesAfter("btnFastForwardReplay"), 2 * normal - 2, 2 * normal + 2);
                Assert.Equal("x2", player.Find("txtFastforward", hud).GetComponent<TextMeshProUGUI>().text);

                Assert.Equal(0, ticksOver60FramesAfter("btnExitReplay"));
                player.Click("cancelButton", player.Shown<ConfirmationPopup>());
                player.Until(() => player.Shown<ConfirmationPopup>() == null, "the confirmation's close");
                player.Until(() => battle.battleView.vfxParent.GetComponentsInChildren<DamageView>().Any(number => number.gameObject.activeInHierarchy), "a damage number");
                player.Click("btnExitReplay", hud);
                player.Click("okButton", player.Shown<ConfirmationPopup>());
                player.Until(() => player.Shown<BattleHud>() == null && player.Shown<MainDialog>() != null, "the main dialog, the replay left");
                player.Frames(60);
                Assert.Null(player.globalContext.GetGameContainer().GetCurrentBattleSession());
                Assert.Empty(player.errors);
            }
        }
    }
}
