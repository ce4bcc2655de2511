using System.IO;
using System.Linq;
using snake.game.model;
using TMPro;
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
        // The player the offline backend saved (mockplayer.bytes).
        internal static PlayerTO Saved()
        {
            var bytes = File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "mockplayer.bytes"));
            return protobuf.MessageReader.MergeFrom(new PlayerTO(), bytes);
        }

        private static int Coins(PlayerTO player)
        {
            return player.coreInfo.currencies["Coins"].amount;
        }

        // The UI tutorial a new player meets first: its message, then each target it points at to a finished quest's claim,
        // and, unless only to the claim, to the tutorial's end.
        internal static void FollowTheQuestTutorial(Player player, bool toItsEnd = true)
        {
            var tutorial = player.UntilShown<UITutorialDialog>();
            player.Frames(30);
            player.Click("msgPopupButton", tutorial);
            foreach (var target in new[] { "questsButton", "achievementButton", "claimButton" })
            {
                player.Until(() => player.Find("targetSelectorPrefab(Clone)") != null &&
                    player.Find("targetSelectorPrefab(Clone)").transform.parent.name == target, "the pointer on " + target);
                player.Click("targetSelectorPrefab(Clone)");
            }
            if (toItsEnd) player.Until(() => player.Shown<UITutorialDialog>() == null && player.Shown<QuestBoardPopup>() == null, "the tutorial's end");
        }

        // Any UI tutorial followed as a player must, to its end: each message read, each pointer tapped (what it points at, where
        // the pointer takes no tap), a name typed where it asks for one, the chest it opens confirmed and its rewards tapped through.
        internal static void FollowTheTutorial(Player player)
        {
            player.UntilShown<UITutorialDialog>();
            int frame = 0;
            player.Until(() =>
            {
                var tutorial = player.Shown<UITutorialDialog>();
                if (tutorial == null || ++frame % 40 != 0) return tutorial == null;
                var pointer = player.Find("targetSelectorPrefab(Clone)");
                var rename = player.Shown<ChangePlayerNamePopup>();
                var chest = player.Shown<GachaPurchaseConfirmation>();
                var rewards = player.Shown<GachaRewardDialog>();
                if (rename != null) { player.Type("playerNameInput", "Snakey", rename); player.Click("okButton", rename); }
                else if (player.Find("messageParent", tutorial) != null) player.Click("msgPopupButton", tutorial);
                else if (pointer != null && !pointer.GetComponents<Button>().Any()) player.Click("button", pointer.transform.parent);
                else if (pointer != null) player.Click(pointer.name);
                else if (chest != null) player.Click("okButton", chest);
                else if (rewards != null) player.Click("backgroundButton", rewards);
                return false;
            }, "the tutorial's end", 6000);
        }

        // A new player is led by the UI tutorial to a finished one-time quest: the claim gives the quest's reward, and the
        // quest is completed; its claim button is then off and a second tap gives nothing. The board lists the daily quests,
        // or with the achievements switch on the one-time one: the element the switch no longer lists is hidden, and on the
        // way back it is shown again, no new one made.
        [Fact]
        public void AFinishedQuestIsClaimedOnceForItsReward()
        {
            using (var player = Player.Start("mock", true))
            {
                player.UntilShown<UITutorialDialog>();
                int coins = Coins(Saved());
                FollowTheQuestTutorial(player);
                Assert.Equal(coins + 100, Coins(Saved()));
                Assert.True(Saved().questsProgress.questsProgress["first-gacha"].completed);

                player.Click("questsButton");
                var board = player.UntilShown<QuestBoardPopup>();
                var daily = board.GetComponentsInChildren<QuestElement>();
                Assert.Equal(2, daily.Length);
                player.Click("deselectedButton", player.Find("achievementButton", board).transform);
                Assert.Equal("first-gacha", Assert.Single(board.GetComponentsInChildren<QuestElement>()).questId);
                var claim = player.Find("claimButton", board);
                Assert.False(claim.GetComponent<Button>().interactable);
                player.Click("claimButton", board);
                Assert.Equal(coins + 100, Coins(Saved()));
                player.Click("selectedButton", player.Find("achievementButton", board).transform);
                Assert.Equal(daily, board.GetComponentsInChildren<QuestElement>());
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
                FollowTheQuestTutorial(player);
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

        // The experience of a new player's first hero level-up takes it to the next player level: the level-up dialog shows the
        // new level with the minion and tower levels it brings, the header follows, and the level is kept.
        [Fact]
        public void AHeroLevelUpsExperienceRaisesTheNewPlayerALevel()
        {
            using (var player = Player.Start("mock", true))
            {
                FollowTheQuestTutorial(player);
                player.Click("DeckButton");
                player.Frames(30);
                // the offline player holds the archer's pieces
                player.Click("showProfileButton", player.Shown<BattleDeckPanel>().GetComponentsInChildren<BattleDeckSelectableHeroElement>().First(h => h.heroTemplateId == "archer"));
                var hero = player.UntilShown<HeroProfilePopup>();
                player.Click("upgradeHeroButton", hero);
                player.Click("okButton", player.UntilShown<ConfirmationPurchasePopup>());
                player.Until(() => player.Shown<ConfirmationPurchasePopup>() == null, "the confirmation closed");
                player.Click("closeButton", hero.GetComponentInParent<PopUpDialog>());

                var dialog = player.UntilShown<PlayerLevelUpDialog>();
                player.Until(() => player.Find("playerLevelText", dialog).GetComponent<TMP_Text>().text == "2", "the new level shown");
                Assert.Equal("Lv. 1", player.Find("minionLevelText", dialog).GetComponent<TMP_Text>().text);
                Assert.Equal("Lv. 1", player.Find("towerLevelText", dialog).GetComponent<TMP_Text>().text);
                player.Until(() => player.Shown<PlayerLevelUpDialog>() == null, "the dialog closed");
                Assert.Equal("Lv. 2", player.Find("playerLevelText", player.Shown<PlayerProfileArea>()).GetComponent<TMP_Text>().text);
                Assert.Equal(2, Saved().coreInfo.level);
                Assert.Empty(player.errors);
            }
        }

        // The alliance opens once the Adventure map's level is won; the UI tutorial then points at it, and its pointer opens it.
        internal static void OpenTheAlliance(Player player)
        {
            FollowTheQuestTutorial(player);
            BattleSessionTests.OpenTheLevelsMenu(player);
            player.Click("button", player.Shown<MapLevelScrollItem>());
            player.UntilShown<BattleHud>();
            new BattleSessionTests.Fighter(player).PlayToTheResult(40000);
            player.Click("continueButton");
            FollowTheTutorial(player);
        }

        // The offline player owns a full alliance: a member it kicks leaves the list; it is offered no leave until it has handed
        // the alliance on (a member promoted, then promoted again, confirmed as the handover). Out of it, a blank name creates no
        // alliance; a named one is the player's.
        [Fact]
        public void AnOwnerKicksAMember_AndLeavesOnlyOnceTheAllianceIsHandedOn_ThenABlankNameCreatesNoneAndANamedOneIsCreated()
        {
            using (var player = Player.Start("mock", true))
            {
                OpenTheAlliance(player);

                player.Click("btnAllianceInfo");
                var members = player.UntilShown<AllianceMembersPopup>();
                // the members come with the alliance's refresh, every five seconds
                player.Until(() => members.GetComponentsInChildren<AllianceMemberElement>().Length == 27, "the members", 100000);
                Assert.Null(player.Find("leaveButton", members));
                // a member kicked: its profile's alliance buttons go, its heroes are listed once, the refresh lists the rest
                player.Click("button", members.GetComponentsInChildren<AllianceMemberElement>()[5]);
                var profile = player.UntilShown<PlayerProfilePopup>();
                int heroes = profile.GetComponentsInChildren<PlayerHeroDisplay>().Length;
                player.Click("btnKickFromAlliance", profile);
                player.Click("okButton", player.UntilShown<ConfirmationPopup>());
                player.Until(() => player.Shown<ConfirmationPopup>() == null, "the message closed");
                Assert.Null(player.Find("btnKickFromAlliance", profile));
                Assert.Equal(heroes, profile.GetComponentsInChildren<PlayerHeroDisplay>().Length);
                player.Click("closeButton", profile.GetComponentInParent<PopUpDialog>());
                player.Until(() => members.GetComponentsInChildren<AllianceMemberElement>().Length == 26, "the kicked one gone", 100000);

                player.Click("button", members.GetComponentsInChildren<AllianceMemberElement>()[1]);
                profile = player.UntilShown<PlayerProfilePopup>();
                for (int confirmations = 1; confirmations <= 2; confirmations++)
                {
                    player.Click("btnPromoteInAlliance", profile);
                    for (int i = 0; i < confirmations; i++)
                    {
                        player.Click("okButton", player.UntilShown<ConfirmationPopup>());
                        player.Frames(30);
                    }
                }
                Assert.Equal(AllianceRole.Lord, Saved().coreInfo.allianceRole);
                player.Click("closeButton", profile.GetComponentInParent<PopUpDialog>());
                player.Until(() => player.Find("leaveButton", members) != null, "the leave offered", 100000);
                player.Click("leaveButton", members);
                Assert.True(string.IsNullOrEmpty(Saved().coreInfo.allianceId));
                player.Until(() => player.Shown<PopUpDialog>() == null, "the members closed");

                player.Click("deselectedButton", player.Find("btnCreateAlliance").transform);
                var create = player.UntilShown<CreateAllianceContentPanel>();
                player.Type("nameInputField", "   ", create);
                player.Frames(1);
                Assert.False(player.Find("btnCreate", create).GetComponent<Button>().interactable);
                player.Erase("nameInputField", create);
                player.Type("nameInputField", "Slither Pack", create);
                player.Frames(1);
                player.Click("btnCreate", create);
                player.Click("okButton", player.UntilShown<ConfirmationPurchasePopup>());
                Assert.Equal(AllianceRole.Owner, Saved().coreInfo.allianceRole);
                Assert.Equal("Slither Pack", player.Find("allianceName", player.UntilShown<MyAllianceContentPanel>()).GetComponent<TMP_Text>().text);
                Assert.Empty(player.errors);
            }
        }

        // A bundle offer waits while a UI tutorial is due (the quest's, then at each start the spell level-up's and the chest's):
        // it comes at the first start with none due. The store's refusal is told, and the offer stays unbought, its Purchase off.
        [Fact]
        public void ABundleIsOfferedOnlyOnceNoUITutorialIsDue_AndAStoreRefusalLeavesItUnbought()
        {
            using (var player = Player.Start("mock", true))
            {
                FollowTheQuestTutorial(player);
                for (int tutorials = 0; tutorials < 2; tutorials++)
                {
                    player.Restart();
                    player.UntilShown<UITutorialDialog>();
                    Assert.Null(player.Shown<BundlePurchaseDialog>());
                    FollowTheTutorial(player);
                }
                player.Restart();
                var offer = player.UntilShown<BundlePurchaseDialog>();
                Assert.Null(player.Shown<UITutorialDialog>());
                MNPopup.current = null;
                player.Click("purchaseButton", offer);
                player.Frames(30);
                Assert.Equal("Purchase failed", MNPopup.current.title);
                Assert.Null(player.Shown<UITransitionDialog>());
                Assert.False(player.Find("purchaseButton", offer).GetComponent<Button>().interactable);
                Assert.Equal(BundleState.Available, Saved().additionalInfo.bundles["starter-bundle"].state);
                Assert.Empty(player.errors);
            }
        }
    }
}
