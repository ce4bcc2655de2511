using System.IO;
using snake.game.model;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Snake.Tests
{
    // Rules and error paths of the main dialog's screens, played from the start (user "mock", tutorial skipped) with a
    // player's input only; what the offline backend saved of the player (mockplayer.bytes) is the result.
    [Collection("PlayerLoop")]
    public class MainDialogTests
    {
        private static PlayerTO Saved()
        {
            var bytes = File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "mockplayer.bytes"));
            return protobuf.MessageReader.MergeFrom(new PlayerTO(), bytes);
        }

        private static int Coins(PlayerTO player)
        {
            return player.coreInfo.currencies["Coins"].amount;
        }

        // A new player is led by the UI tutorial to a finished one-time quest: the claim gives the quest's reward, and the
        // quest is completed; its claim button is then off and a second tap gives nothing.
        [Fact]
        public void AFinishedQuestIsClaimedOnceForItsReward()
        {
            using (var player = Player.Start("mock", true))
            {
                var tutorial = player.UntilShown<UITutorialDialog>();
                player.Frames(30);
                int coins = Coins(Saved());
                player.Click("msgPopupButton", tutorial);
                foreach (var target in new[] { "questsButton", "achievementButton", "claimButton" })
                {
                    player.Until(() => player.Find("targetSelectorPrefab(Clone)") != null &&
                        player.Find("targetSelectorPrefab(Clone)").transform.parent.name == target, "the pointer on " + target);
                    player.Click("targetSelectorPrefab(Clone)");
                }
                Assert.Equal(coins + 100, Coins(Saved()));
                Assert.True(Saved().questsProgress.questsProgress["first-gacha"].completed);

                player.Until(() => player.Shown<QuestBoardPopup>() == null, "the quest board closed");
                player.Click("questsButton");
                var board = player.UntilShown<QuestBoardPopup>();
                player.Click("deselectedButton", player.Find("achievementButton", board).transform);
                var claim = player.Find("claimButton", board);
                Assert.False(claim.GetComponent<Button>().interactable);
                player.Click("claimButton", board);
                Assert.Equal(coins + 100, Coins(Saved()));
                Assert.Empty(player.errors);
            }
        }

        // An empty name is refused with an error message, in place of the profile (the confirmation with no parent closes
        // the popups under it, and the rename popup closes after it); the player keeps the name.
        [Fact]
        public void AnEmptyPlayerNameIsRefusedWithAnErrorAndTheNameKept()
        {
            using (var player = Player.Start("mock", true))
            {
                player.UntilShown<MainDialog>();
                player.Click("chooseProfileImageButton");
                player.UntilShown<PlayerProfilePopup>();
                player.Click("changePlayerNameButton");
                var rename = player.UntilShown<ChangePlayerNamePopup>();
                player.Erase("playerNameInput", rename);
                player.Click("okButton", rename);
                player.Frames(60);

                var error = player.Shown<ConfirmationPopup>();
                Assert.NotNull(error);
                Assert.Null(player.Shown<PlayerProfilePopup>());
                Assert.Null(player.Shown<ChangePlayerNamePopup>());
                player.Click("okButton", error);
                player.Until(() => player.Shown<PopUpDialog>() == null, "the error closed");
                Assert.Equal("mock", Saved().coreInfo.playerName);
                Assert.Empty(player.errors);
            }
        }
    }
}
