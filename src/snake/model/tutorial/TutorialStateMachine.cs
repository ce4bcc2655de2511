/**************************************************
 * === Tutorial State Machine used for the Battle field tutorial ===
 * 
 * TutorialStateMachine is the entry point for the tutorial
 */
using common;
using Google.Protobuf;
using snake.gameconfig;
using snake.gameconfig.tutorial;
using snake.model;
using snake.model.tutorial;
using System;
using System.Collections.Generic;

namespace snake.model.tutorial {
    /// <summary>
    /// Drives the battle tutorial by mapping each stage to a handler: Tick runs the current handler
    /// and switches to another when Process returns a different stage. Copying, equality, hashing
    /// and protobuf serialization use only tutorialStage, so the handlers, the cached player snake
    /// and the first-init flag are never carried over. A clone or a deserialized instance therefore
    /// needs InitState before GetTutorialStateHandler or Tick, since both read stateHandlers.
    /// </summary>
    public class TutorialStateMachine : IMessage<TutorialStateMachine>, IMessage, IEquatable<TutorialStateMachine>, IDeepCloneable<TutorialStateMachine> {
        private Dictionary<TutorialStage, TutorialStateHandler> stateHandlers;
        private SnakeTO playerSnake;
        public TutorialStage tutorialStage;
        /// <summary>
        /// Makes the starting stage's handler run InitState on the first tick that finds the player
        /// alive, since this class's InitState only builds the handler map.
        /// </summary>
        private bool shouldInitFirstState = true;

        public TutorialStateMachine() {
        }

        public TutorialStateMachine(TutorialStateMachine other) : this() {
            tutorialStage = other.tutorialStage;
        }

        /// <summary>
        /// Creates fresh handlers on each call, so per-stage counters and flags start over;
        /// shouldInitFirstState and the cached player snake are left as they are.
        /// </summary>
        public void InitState(TutorialStage initStage) {
            stateHandlers = new Dictionary<TutorialStage, TutorialStateHandler>();
            stateHandlers.Add(TutorialStage.WaitingToStartTutorial, new WaitForStartTutorialStateHandler());
            stateHandlers.Add(TutorialStage.SwipeInput, new SwipeTutorialStateHandler());
            stateHandlers.Add(TutorialStage.AttackWave, new AttackWaveTutorialStateHandler());
            stateHandlers.Add(TutorialStage.TriggerSpell, new TriggerSpellTutorialStateHandler());
            stateHandlers.Add(TutorialStage.MoveToMarker, new MoveToMarkerTutorialStateHandler());
            stateHandlers.Add(TutorialStage.DefendTower, new DefendTowerStateHandler());
            stateHandlers.Add(TutorialStage.Dash, new DashTutorialStateHandler());
            stateHandlers.Add(TutorialStage.DestroyEnemyTower, new DestroyEnemyTowerStateHandler());
            stateHandlers.Add(TutorialStage.PickHero, new PickHeroTutorialStateHandler());
            stateHandlers.Add(TutorialStage.EndBattleTutorial, new EndBattleTutorialStateHandler());
            tutorialStage = initStage;
        }

        /// <summary>
        /// Gives null for a stage with no registered handler.
        /// </summary>
        public TutorialStateHandler GetTutorialStateHandler(TutorialStage state) {
            if (stateHandlers.ContainsKey(state)) {
                return stateHandlers[state];
            }
            return null;
        }


        public void Tick(BattleProcessContext battleProcessContext) {

            TutorialStateHandler tutorialStateHanlder = GetTutorialStateHandler(tutorialStage);
            if (tutorialStateHanlder == null) {
                FPLogger.Warn("no tutorial state found: " + this.tutorialStage);
                return;
            }
            // Looked up once by the local mapped player id, then cached for later ticks.
            if (playerSnake == null) {
                playerSnake = battleProcessContext.progress.GetUniquePlayerSnakeByPlayerId(battleProcessContext.tickConstants.localMappedPlayerId);
            }
            // While the player's snake is dead (waiting for its revive) the stages, which read its leader, wait too.
            if (playerSnake.heroes.Count == 0) {
                return;
            }
            MapLevelTemplate mapLevelTemplate = battleProcessContext.tickConstants.mapLevelTemplate;
            GameTutorialConfig tutorialConfig = mapLevelTemplate.tutorialConfig;
            if (shouldInitFirstState) {
                tutorialStateHanlder.InitState(battleProcessContext, tutorialConfig, playerSnake);
                shouldInitFirstState = false;
            }

            // Applied again on every tick before Process, so heroes that join the snake later are
            // locked as well.
            MakeSurePlayerCannotUseSpell(playerSnake, battleProcessContext.tickConstants.mapTemplate.battleDurationInTicks);
            TutorialStage nextStage = tutorialStateHanlder.Process(battleProcessContext, tutorialConfig, playerSnake);
            if (nextStage != tutorialStage) {
                // The analytics event names the stage being left and is enqueued before the
                // switch.
                battleProcessContext.actionEvents.Enqueue(new LogBattleTutorialStageInAnanlytics(this.tutorialStage.ToString(), (int)this.tutorialStage));

                TutorialStateHandler newTutorialStateHanlder = GetTutorialStateHandler(nextStage);
                if (newTutorialStateHanlder == null) {
                    FPLogger.Warn("no tutorial state found: " + this.tutorialStage);
                    return;
                }
                // The new handler's InitState runs before tutorialStage changes, and its Process
                // first runs on the next tick.
                newTutorialStateHanlder.InitState(battleProcessContext, tutorialConfig, playerSnake);
                tutorialStage = nextStage;
            }
        }

        public void ResumePlayerSnakeMovement() {
            if (playerSnake != null) {
                playerSnake.isStopped = false;
            }
        }

        /// <summary>
        /// Relies on the numeric order of TutorialStage. Before TriggerSpell the snake and every
        /// hero are locked until the battle's last tick; from TriggerSpell up to PickHero only the
        /// heroes are locked, and from PickHero on nothing changes.
        /// </summary>
        void MakeSurePlayerCannotUseSpell(SnakeTO playerSnake, int battleDurationInTicks) {
            if (tutorialStage >= TutorialStage.PickHero) {
                // player can use spell
                return;
            }
            if (tutorialStage < TutorialStage.TriggerSpell) {
                // spell is not unlocked yet, so we also need to make sure that no heroes can use the spell.
                playerSnake.nextSpellAvailableTick = battleDurationInTicks;
            }
            foreach (HeroTO hero in playerSnake.heroes) {
                hero.nextSpellAvailableTick = battleDurationInTicks;
            }
        }

        /// <summary>
        /// Like CloneMessage, copies only tutorialStage.
        /// </summary>
        public TutorialStateMachine Clone() {
            return new TutorialStateMachine(this);
        }

        public object CloneMessage() {
            return new TutorialStateMachine(this);
        }

        public override bool Equals(object other) {
            return Equals(other as TutorialStateMachine);
        }

        public bool Equals(TutorialStateMachine other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (tutorialStage != other.tutorialStage) {
                return false;
            }
            return true;
        }

        public override int GetHashCode() {
            int hash = 1;
            // Mirrors WriteTo: the default stage adds nothing, so equal instances hash alike.
            if (tutorialStage != default(TutorialStage)) {
                hash ^= tutorialStage.GetHashCode();
            }
            return hash;
        }

        public void WriteTo(CodedOutputStream output) {
            // Field 1 is written as a varint enum and left out when it holds the default stage;
            // CalculateSize applies the same condition so the sizes match.
            if (tutorialStage != default(TutorialStage)) {
                output.WriteTag(1, WireFormat.WireType.Varint);
                output.WriteEnum((int)tutorialStage);
            }
        }

        public int CalculateSize() {
            int size = 0;
            if (tutorialStage != default(TutorialStage)) {
                size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeEnumSize((int)tutorialStage);
            }
            return size;
        }

        /// <summary>
        /// Overwrites the stage even when other holds the default value.
        /// </summary>
        public void MergeFrom(TutorialStateMachine other) {
            if (other == null) {
                return;
            }
            tutorialStage = other.tutorialStage;
        }

        public void ReadFrom(CodedInputStream input) {
            uint tag;
            // Reads until tag 0, which marks the end of input, and skips unknown field numbers, so
            // data carrying extra fields still loads.
            while ((tag = input.ReadTag()) != 0) {
                int fieldNumber = WireFormat.GetTagFieldNumber(tag);
                if (fieldNumber == 1) {
                    tutorialStage = (TutorialStage)input.ReadEnum();
                } else {
                    input.SkipLastField();
                }
            }
        }
    }
}
