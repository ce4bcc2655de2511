using System.Linq;
using System.Reflection;
using snake.gameconfig;
using UnityEngine;
using Xunit;

namespace Snake.Tests
{
    // A multiplayer battle from the start, online: the PvP map's Battle joins the lobby on the game server's stand-in,
    // its notifications make the battle on the device and start it, the battle runs against the battle server's
    // stand-in (on the build's battle port: UDP) on the server's clock to its end (the arena's whole length, three
    // minutes, when no base falls), and the result goes to the game server (VerifyBattleResult), whose rewards show.
    [Collection("PlayerLoop")]
    public class MultiplayerBattleTests
    {
        [Fact]
        public void ThePvPMapsBattlePlaysAMultiplayerBattleToItsResult()
        {
            using (NetworkTests.StartServer())
            using (var player = Player.Start("alice"))
            {
                NetworkTests.UntilInRealTime(player, () => player.Shown<MainDialog>() != null, "the main dialog", 20);
                MainDialogTests.FollowTheQuestTutorial(player);
                player.Click("PVPMapButton");
                player.Click("button", player.Shown<PVPMapNodeScrollItem>());
                player.Click("startBattleButton", player.UntilShown<MultiplayerMapMenu>());
                NetworkTests.UntilInRealTime(player, () => player.Shown<BattleHud>() != null, "the battle, through the lobby", 40);

                // The player steers: the turn goes out to the battle server and the snake turns at the turn's tick.
                var model = ((BattleContext)typeof(BattleHud).GetField("battleContext", BindingFlags.Instance | BindingFlags.NonPublic)
                    .GetValue(player.Shown<BattleHud>())).battleModel;
                NetworkTests.InRealTime(player, 1);
                player.Swipe("eventTrigger", Vector2.zero, new Vector2(100, 0), player.Shown<SwipeControl>());
                NetworkTests.UntilInRealTime(player, () => model.GetSnakeForPlayer(model.localMappedPlayerId).facing == Direction.East, "the turn", 10);

                NetworkTests.UntilInRealTime(player, () => player.Shown<BattleResultDialog>() != null, "the battle's end", 240);
                var rewards = player.Find("rewardsText", player.Shown<BattleResultDialog>()).GetComponent<TMPro.TMP_Text>();
                NetworkTests.UntilInRealTime(player, () => rewards.text.Contains("Coins"), "the rewards of the result", 30);
                Assert.Empty(player.errors);
            }
        }
    }
}
