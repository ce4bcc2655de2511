using System.Linq;
using System.Threading;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Snake.Tests
{
    // Chat, messages and account linking, played from the start (user "mock", tutorial skipped) with a player's input only.
    // The offline backend polls on the wall clock, every two seconds: a wait of that long lets its answer come.
    [Collection("PlayerLoop")]
    public class SocialTests
    {
        private static int Listed(Component within, string text)
        {
            return within.GetComponentsInChildren<ChatElement>().Count(c => c.GetComponentsInChildren<TMP_Text>().Any(t => t.text == text));
        }

        private static void Send(Player player, Component chat, string text)
        {
            player.Type("chatInputField", text, chat);
            player.Click("sendBtn", chat);
            Thread.Sleep(2100);
            player.Frames(300);
            Assert.Equal(1, Listed(chat, text));
        }

        // A message sent in the alliance chat is listed once: the backend's answer and its polls name the one shown already.
        [Fact]
        public void AMessageSentInTheAllianceChatIsListedOnce()
        {
            using (var player = Player.Start("mock", true))
            {
                MainDialogTests.OpenTheAlliance(player);
                Send(player, player.UntilShown<MyAllianceContentPanel>().allianceMessages, "Hello pack");
                Assert.Empty(player.errors);
            }
        }

        // Settings: the links to Facebook and Google Play, whose sign-in never succeeds here, link nothing and are offered
        // again. The messages popup lists the inbox; its Chat tab opens the global chat, where a message sent is listed
        // once, and its Messages tab the inbox again.
        [Fact]
        public void FailedSignInsLinkNothing_AndTheMessagesPopupsTabsShowTheInboxAndTheGlobalChat()
        {
            using (var player = Player.Start("mock", true))
            {
                MainDialogTests.FollowTheQuestTutorial(player);
                player.Click("settingsButton");
                var settings = player.UntilShown<SettingsPopup>();
                player.Frames(30);
                foreach (var link in new[] { "linkFacebookButton", "linkAccountButton" })
                {
                    player.Click(link, settings);
                    player.Frames(60);
                    Assert.True(player.Find(link, settings).GetComponent<Button>().interactable);
                    Assert.StartsWith("Connect", player.Find(link, settings).GetComponent<TMP_Text>().text);
                }
                var linked = player.globalContext.GetLocalPlayer().player.linkedAccounts;
                Assert.True(linked.linkedFacebookId == null && linked.linkedGooglePlayId == null);

                player.Click("messagesButton", settings);
                var popup = player.UntilShown<MessagesPopup>();
                player.Frames(130);
                Assert.Equal(20, popup.GetComponentsInChildren<MessageElement>().Length);
                player.Click("deselectedButton", player.Find("chatToggle", popup).transform);
                Assert.Null(player.Find("listMessagesParent", popup));
                Send(player, player.Find("chatParent", popup).transform, "Hi all");
                player.Click("deselectedButton", player.Find("messagesToggle", popup).transform);
                Assert.Null(player.Find("chatParent", popup));
                Assert.NotNull(player.Find("messagesParent", popup));
                Assert.Empty(player.errors);
            }
        }

        // Messages opened and deleted, then the last one opened: Previous shows the message listed before it.
        [Fact]
        public void AfterDeletingMessagesPreviousShowsTheMessageListedBefore()
        {
            using (var player = Player.Start("mock", true))
            {
                MainDialogTests.FollowTheQuestTutorial(player);
                player.Click("settingsButton");
                player.Click("messagesButton", player.UntilShown<SettingsPopup>());
                var popup = player.UntilShown<MessagesPopup>();
                player.Frames(130);
                for (int i = 0; i < 3; i++)
                {
                    player.Click("readButton", popup.GetComponentsInChildren<MessageElement>()[0]);
                    player.Click("DeleteMessageBtn", popup);
                    player.Frames(1);
                }
                player.Frames(130);
                var rows = popup.GetComponentsInChildren<MessageElement>();
                Assert.Equal(17, rows.Length);
                player.Click("readButton", rows[16]);
                player.Click("PrevMessageBtn", popup);
                Assert.Equal(rows[15].notificationTO.messageNotificationTO.message.text, player.Find("messageContent", popup).GetComponent<TMP_Text>().text);
                Assert.Empty(player.errors);
            }
        }
    }
}
