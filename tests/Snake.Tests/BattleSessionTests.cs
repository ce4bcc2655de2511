using System;
using System.Collections.Generic;
using System.Linq;
using snake.gameconfig;
using snake.model;
using snake.model.tutorial;
using TMPro;
using UnityEngine;
using Xunit;

namespace Snake.Tests
{
    // Single-player battles played from the start (Player: GameScene and the frame loop, user "mock") with a player's input
    // only: the battle tutorial of a new player through all its stages to its end, and a PvE level chosen on the Adventure
    // map, won and then lost. The player taps the tutorial's messages and the revive popup, swipes on the HUD's swipe
    // control (its EventTrigger) and taps the spell button; what to steer for it reads off the battle as a player reads the screen.
    [Collection("PlayerLoop")]
    public class BattleSessionTests
    {
        // Steers towards what a stage marks (an item), else the nearest enemy: a still one (a dummy, a tower, a base) gone round
        // close by, a moving one run at; at the spell stage the snake lines up with its target and heads at it (the spell flies
        // ahead). A turn asked for is taken a batch of ticks later, so the turns are asked for where the head will be then.
        // One that means to lose runs into the map's south wall. Revives are paid for, up to paidRevives, then declined.
        internal sealed class Fighter
        {
            private readonly Player player;
            private readonly int paidRevives;
            private readonly bool lose;
            public readonly BattleContext battle;
            public int revives;
            private int frame, askedAt, detourUntil;
            private Direction? asked, detour;

            public Fighter(Player player, int paidRevives = int.MaxValue, bool lose = false)
            {
                this.player = player;
                this.paidRevives = paidRevives;
                this.lose = lose;
                battle = player.globalContext.GetGameContainer().GetComponentInChildren<BattleContext>();
            }

            private void Swipe(Direction to)
            {
                var from = new Vector2(Screen.width / 2f, Screen.height / 2f);
                var by = to == Direction.East ? Vector2.right : to == Direction.West ? Vector2.left : to == Direction.North ? Vector2.up : Vector2.down;
                player.Swipe("eventTrigger", from, from + by * 100, player.Shown<SwipeControl>());
                asked = to;
                askedAt = frame;
            }

            private static Direction Toward(long dx, long dy)
            {
                return Math.Abs(dx) > Math.Abs(dy) ? (dx > 0 ? Direction.East : Direction.West) : (dy > 0 ? Direction.North : Direction.South);
            }

            // One frame's play; the game then runs the frame.
            public void Play()
            {
                frame++;
                var progress = battle.battleModel.battle.progress;
                var stage = progress.tutorialSM != null ? progress.tutorialSM.tutorialStage : TutorialStage.End;
                var me = progress.GetUniquePlayerSnakeByPlayerId(battle.battleModel.localMappedPlayerId);
                if (frame % 30 == 0)
                {
                    var purchase = player.Shown<ConfirmationPurchasePopup>();
                    if (purchase != null) { player.Click("okButton", purchase); return; }
                    if (player.Find("premiumReviveBtn") != null) { player.Click(revives++ < paidRevives ? "premiumReviveBtn" : "cancelBtn"); return; }
                }
                // the tutorial's message over the battle read at once (it covers the swipe control); no play while dead
                if (player.Find("unpauseButton") != null) { if (frame % 5 == 0) player.Click("unpauseButton"); return; }
                if (player.Shown<RespawnDialog>() != null) return;
                var spell = battle.battleHud.GetComponentsInChildren<InventorySpellButton>().FirstOrDefault();
                if (frame % 30 == 15 && spell != null && player.Find("button", spell) != null
                    && player.Find("button", spell).GetComponent<UnityEngine.UI.Button>().interactable)
                {
                    player.Click("button", spell);
                }
                if (me == null || me.heroes.Count == 0 || player.Shown<SwipeControl>() == null) return;
                if (lose)
                {
                    if (frame % 30 == 0) Swipe(Direction.South);
                    return;
                }
                if (asked.HasValue && me.facing != asked.Value && !me.isStopped && frame < askedAt + 45) return;
                asked = null;
                if (stage == TutorialStage.SwipeInput || (stage == TutorialStage.Dash && player.Find("handSwipeUpAdditionalInfo") != null))
                {
                    // the swipe the hint shows; at the dash, twice ahead
                    if (frame % 30 != 0) return;
                    if (stage == TutorialStage.Dash) { Swipe(me.facing); player.Frames(5); Swipe(me.facing); return; }
                    var hinted = player.Find("handSwipeUpAdditionalInfo") != null ? Direction.North : Direction.East;
                    if (hinted != me.facing || me.isStopped) Swipe(hinted);
                    return;
                }
                Func<LongPosition, long> distance = p => Math.Abs(p.x - me.snakePosition.x) + Math.Abs(p.y - me.snakePosition.y);
                bool marked = stage == TutorialStage.MoveToMarker || stage == TutorialStage.Dash || stage == TutorialStage.PickHero;
                var target = marked ? progress.items.Values.Select(i => i.position).OrderBy(distance).FirstOrDefault() : null;
                bool item = target != null, moving = false, building = false;
                if (target == null)
                {
                    // at the defence, the one nearest the player's base
                    var home = progress.bases.FirstOrDefault(b => b.mappedPlayerId == me.mappedPlayerId);
                    Func<SnakeTO, long> threat = s => stage == TutorialStage.DefendTower && home != null
                        ? Math.Abs(s.snakePosition.x - home.position.x) + Math.Abs(s.snakePosition.y - home.position.y) : distance(s.snakePosition);
                    var snake = progress.snakes.Where(s => s.mappedPlayerId != me.mappedPlayerId && s.heroes.Count > 0).OrderBy(threat).FirstOrDefault();
                    var tower = progress.towers.Concat(progress.bases).Where(t => t.mappedPlayerId != me.mappedPlayerId).Select(t => t.position).OrderBy(distance).FirstOrDefault();
                    building = tower != null && (snake == null || (stage != TutorialStage.DefendTower && distance(tower) < distance(snake.snakePosition)));
                    target = building ? tower : snake != null ? snake.snakePosition : null;
                    moving = !building && snake != null && battle.battleRepositoryFactory.battleConfigHandler.config.HeroById(snake.heroes[0].templateId).heroSpeed > 0;
                }
                if (target == null) return;
                long lead = battle.battleRepositoryFactory.battleConfigHandler.config.root.battleConfig.battleTicksPerBatch
                    * battle.battleRepositoryFactory.snakeService.GetSnakeSpeed(me, progress.tickNum);
                long dx = target.x - me.snakePosition.x - (me.facing == Direction.East ? lead : me.facing == Direction.West ? -lead : 0);
                long dy = target.y - me.snakePosition.y - (me.facing == Direction.North ? lead : me.facing == Direction.South ? -lead : 0);
                long ax = target.x - me.snakePosition.x, ay = target.y - me.snakePosition.y, r = building ? 1700 : 1100;
                Direction dir;
                if ((item && Math.Max(Math.Abs(ax), Math.Abs(ay)) > 3000) || moving)
                {
                    dir = Toward(dx, dy);
                    // to an item no turning back: across to it instead
                    if (item && dir == PointHelper.OppositeDirection(me.facing))
                    {
                        dir = dir == Direction.East || dir == Direction.West ? (ay > 0 ? Direction.North : Direction.South) : (ax > 0 ? Direction.East : Direction.West);
                    }
                }
                else if (item || stage == TutorialStage.TriggerSpell)
                {
                    Direction vertical = ay > 0 ? Direction.North : Direction.South, horizontal = ax > 0 ? Direction.East : Direction.West;
                    if (me.facing == Direction.North || me.facing == Direction.South)
                    {
                        if ((Math.Abs(ax) <= 300 && me.facing == vertical) || Math.Abs(ay) < 1500) return;
                        dir = Math.Abs(ax) > 2500 ? horizontal : (ax > 0 ? Direction.West : Direction.East);
                    }
                    else if (me.facing == horizontal && Math.Abs(dx) <= 175 && Math.Abs(ay) >= 1500) dir = vertical;
                    else if ((me.facing == horizontal && Math.Sign(dx) == Math.Sign(ax)) || Math.Abs(ax) <= 2500) return;
                    else dir = horizontal;
                }
                else if (Math.Max(Math.Abs(ax), Math.Abs(ay)) > r + 1900)
                {
                    dir = Toward(dx - Math.Sign(dx) * r, dy - Math.Sign(dy) * r);
                }
                else if (Math.Abs(dx) < r && Math.Abs(dy) < r)
                {
                    dir = dx > 0 ? Direction.West : Direction.East;
                }
                else
                {
                    // round it anticlockwise
                    dir = dy >= r && dx > -r ? Direction.East : dx <= -r && dy > -r ? Direction.North : dy <= -r && dx < r ? Direction.West : Direction.South;
                }
                if (me.isStopped && !detour.HasValue && frame > detourUntil)
                {
                    // blocked: round the obstacle for a while
                    detour = dir == Direction.North || dir == Direction.South ? (me.snakePosition.x > 0 ? Direction.West : Direction.East) : (me.snakePosition.y > 0 ? Direction.South : Direction.North);
                    detourUntil = frame + 60;
                }
                if (detour.HasValue && frame < detourUntil) dir = detour.Value; else detour = null;
                if (dir != me.facing || me.isStopped) Swipe(dir);
            }

            // Plays to the result dialog; it shows the battle's result and, once the backend has verified it, the rewards.
            public string PlayToTheResult(int maxFrames)
            {
                player.Until(() => { Play(); return player.Shown<BattleResultDialog>() != null; }, "the battle's end", maxFrames);
                player.Until(() => player.Find("rewardsText").GetComponent<TMP_Text>().text.Contains("\n"), "the verified rewards");
                return player.Find("resultText").GetComponent<TMP_Text>().text;
            }

            // Each input the battle's recording holds is held once.
            public void AssertTheRecordingHoldsEachInputOnce()
            {
                var local = battle.battleSession.GetBattleRecording().events.Select(e => e.battleEvent.eventKey)
                    .Where(key => key.mappedPlayerId == battle.battleModel.localMappedPlayerId).ToList();
                Assert.NotEmpty(local);
                Assert.Equal(local.Count, local.Select(key => key.seqId).Distinct().Count());
            }
        }

        private static string Label(Fighter fighter, string id)
        {
            return fighter.battle.globalContext.localisationRepository.GetTranslation(id);
        }

        // The Adventure map's node's menu of levels, from the menu bar.
        internal static void OpenTheLevelsMenu(Player player)
        {
            player.Click("MapButton");
            player.Frames(60);
            player.Click("button", player.Shown<PVEMapNodeScrollItem>());
            player.UntilShown<SinglePlayerMapMenu>();
        }

        [Fact]
        public void ANewPlayerPlaysTheTutorialThroughItsStagesToItsEndAndStaysOnTheMainDialogAfter()
        {
            using (var player = Player.Start("mock", false))
            {
                player.UntilShown<TutorialBattleHud>();
                var fighter = new Fighter(player);
                var tutorial = fighter.battle.battleModel.battle.progress.tutorialSM;
                var stages = new List<TutorialStage>();
                player.Until(() =>
                {
                    if (stages.LastOrDefault() != tutorial.tutorialStage) stages.Add(tutorial.tutorialStage);
                    fighter.Play();
                    return player.Shown<BattleResultDialog>() != null;
                }, "the tutorial's end", 150000);

                Assert.Equal(new[] { TutorialStage.WaitingToStartTutorial, TutorialStage.SwipeInput, TutorialStage.AttackWave, TutorialStage.TriggerSpell,
                    TutorialStage.MoveToMarker, TutorialStage.DefendTower, TutorialStage.Dash, TutorialStage.DestroyEnemyTower, TutorialStage.PickHero,
                    TutorialStage.EndBattleTutorial }, stages);
                player.Until(() => player.Find("resultText") != null, "the result");
                Assert.Equal(Label(fighter, UILabelConstants.Victory_BattleResultDialog), player.Find("resultText").GetComponent<TMP_Text>().text);
                fighter.AssertTheRecordingHoldsEachInputOnce();

                // Continue: the main dialog, the tutorial HUD gone, the battle tutorial kept as done; a second start goes there too
                player.Click("continueButton");
                player.UntilShown<MainDialog>();
                player.Frames(30);
                Assert.Null(player.Shown<TutorialBattleHud>());
                Assert.Equal(TutorialStage.EndBattleTutorial, fighter.battle.globalContext.GetLocalPlayer().player.battleProgress.lastCompletedTutorialStage);
                player.Restart();
                player.UntilShown<MainDialog>();
                player.Frames(30);
                Assert.Null(player.Shown<TutorialBattleHud>());
                Assert.Empty(player.errors);
            }
        }

        // A new player, past the battle tutorial and the UI tutorial (the bundle then offered closed), plays the Adventure map's
        // level: each Continue goes on with the UI tutorial then due, the alliance's after the win, the finished quest's after the loss.
        [Fact]
        public void APvELevelFromTheAdventureMapIsWonCompletingIt_ThenLostWithOneRevivePaidForAndTheNextDeclined_EachContinueToTheUITutorialDue()
        {
            using (var player = Player.Start("mock", false))
            {
                player.UntilShown<TutorialBattleHud>();
                var tutorialFighter = new Fighter(player);
                player.Until(() => { tutorialFighter.Play(); return player.Find("resultText") != null; }, "the tutorial's end", 150000);
                player.Click("continueButton");
                MainDialogTests.FollowTheTutorial(player);
                player.Click("closeButton", player.UntilShown<BundlePurchaseDialog>());
                player.Until(() => player.Shown<BundlePurchaseDialog>() == null, "the offer closed");
                OpenTheLevelsMenu(player);
                Assert.True(player.Find("Hard").GetComponent<LockableToggleButton>().locked);
                player.Click("button", player.Shown<MapLevelScrollItem>());
                player.UntilShown<BattleHud>();
                // a live battle shows neither the replay's controls nor the dev tick controls
                Assert.Null(player.Find("btnPauseReplay") ?? player.Find("btnOneTick"));
                var fighter = new Fighter(player);
                var localPlayer = fighter.battle.globalContext.GetLocalPlayer().player;
                var level = fighter.battle.battleModel.mapLevelTemplate;
                Func<string, int> amount = id => localPlayer.coreInfo.currencies.ContainsKey(id) ? localPlayer.coreInfo.currencies[id].amount : 0;
                int premium = amount("Premium"), coins = amount("Coins");

                Assert.Equal(Label(fighter, UILabelConstants.Victory_BattleResultDialog), fighter.PlayToTheResult(40000));
                // each revive paid for; the level's rewards given; each input recorded once
                Assert.Equal(premium - fighter.revives * fighter.battle.battleRepositoryFactory.battleConfigHandler.config.root.battleConfig.revivePremiumCost, amount("Premium"));
                Assert.Equal(coins + level.oneTimeOnlyRewardsForPvEWin.Single().amount, amount("Coins"));
                fighter.AssertTheRecordingHoldsEachInputOnce();

                // Continue: the Adventure map, the level completed, the next difficulty and the alliance unlocked
                player.Click("continueButton");
                var mainDialog = player.UntilShown<MainDialog>();
                Assert.Equal(MainDialog.PanelType.Map, mainDialog.GetCurrentlySelectedPanel());
                Assert.Contains(level.levelId, localPlayer.battleProgress.mapTokens);
                // the player's new level shown, then the UI tutorial points at the alliance's menu button
                player.UntilShown<PlayerLevelUpDialog>();
                player.Until(() => player.Shown<PlayerLevelUpDialog>() == null, "the new level's dialog closed");
                MainDialogTests.FollowTheTutorial(player);
                Assert.Null(player.Find("lockPadPanel"));
                OpenTheLevelsMenu(player);
                Assert.False(player.Find("Hard").GetComponent<LockableToggleButton>().locked);

                // again, run into a wall: revived once, paid for, the second revive declined: lost
                player.Click("button", player.Shown<MapLevelScrollItem>());
                player.UntilShown<BattleHud>();
                var loser = new Fighter(player, 1, true);
                premium = amount("Premium");
                Assert.Equal(Label(loser, UILabelConstants.GameOver_BattleResultDialog), loser.PlayToTheResult(40000));
                Assert.Equal(2, loser.revives);
                Assert.Equal(premium - loser.battle.battleRepositoryFactory.battleConfigHandler.config.root.battleConfig.revivePremiumCost, amount("Premium"));
                Assert.Single(loser.battle.battleSession.GetBattleRecording().events, e => e.battleEvent is snake.model.events.ReviveSnakeEvent);
                // Continue: the UI tutorial leads to the finished quest, claimed
                player.Click("continueButton");
                MainDialogTests.FollowTheQuestTutorial(player);
                Assert.True(MainDialogTests.Saved().questsProgress.questsProgress["first-gacha"].completed);
                Assert.Empty(player.errors);
            }
        }

        // A revive asked for without the premium it costs (the offline player holds plenty: the test takes it down to less): the
        // player is told so, and the battle ends as on a declined revive.
        [Fact]
        public void ARevivePaidForWithoutEnoughPremiumIsRefusedWithAMessageAndTheBattleIsLost()
        {
            using (var player = Player.Start("mock", true))
            {
                MainDialogTests.FollowTheQuestTutorial(player);
                var premium = player.globalContext.GetLocalPlayer().player.coreInfo.currencies["Premium"];
                premium.amount = player.globalContext.gameConfigHandler.config.root.battleConfig.revivePremiumCost - 1;
                OpenTheLevelsMenu(player);
                player.Click("button", player.Shown<MapLevelScrollItem>());
                player.UntilShown<BattleHud>();
                var loser = new Fighter(player, lose: true);

                Assert.Equal(Label(loser, UILabelConstants.GameOver_BattleResultDialog), loser.PlayToTheResult(40000));
                Assert.Equal(1, loser.revives);
                Assert.Equal(player.globalContext.gameConfigHandler.config.root.battleConfig.revivePremiumCost - 1, premium.amount);
                Assert.Equal(Label(loser, UILabelConstants.NotEnoughCurrency_PurchaseConfirmationPopup),
                    player.Find("messageText", player.globalContext.GetRootUI().messageDisplayer).GetComponent<TMP_Text>().text);
                Assert.Empty(player.errors);
            }
        }
    }
}
