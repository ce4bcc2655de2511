/*
 * Runs the tutorial stage in which the player has to kill two stationary NPC snakes spawned near
 * the first location marker. InitState pauses the tutorial, records the kill count so far, spawns
 * the NPCs and chains two dialog messages. Only when the second message's callback runs can the
 * player's heroes auto-attack, and IsInited turns true. Process holds the stage at AttackWave
 * until the kill count has grown by the number of NPCs spawned.
 */
using common;
using snake.gameconfig;
using snake.gameconfig.tutorial;
using snake.model;
using snake.model.tutorial;

public class AttackWaveTutorialStateHandler : TutorialStateHandler {
    private int initKilledNPCs;
    private int numOfNPCs;
    private bool inited;

    public AttackWaveTutorialStateHandler() {
        // empty
    }

    public void InitState(BattleProcessContext battleContext, GameTutorialConfig tutorialConfig, SnakeTO playerSnake) {
        battleContext.actionEvents.Enqueue(new PauseTutorial());
        initKilledNPCs = battleContext.progress.numOfKilledNPCSnakes;
        // The two NPCs sit at offsets (2000, 4000) and (-2000, 4000) from the marker, mirrored
        // across it horizontally.
        AddNPC(battleContext, tutorialConfig, tutorialConfig.locationMarker1 + new LongPosition(2000, 4000));
        AddNPC(battleContext, tutorialConfig, tutorialConfig.locationMarker1 + new LongPosition(-2000, 4000));
        battleContext.actionEvents.Enqueue(new ShowTutorialMsg("Tutorial_Battle_Kill_Minion_1", tutorialConfig.defaultDialogIcon, true, delegate () {
            battleContext.actionEvents.Enqueue(new PauseTutorial());
            battleContext.actionEvents.Enqueue(new ShowTutorialMsg("Tutorial_Battle_Kill_Minion_2", tutorialConfig.defaultDialogIcon, true, delegate () {
                foreach (HeroTO heroTO in playerSnake.heroes) {
                    heroTO.noAutoAttackUntilTick = 0;
                }
                inited = true;
            }));
        }));
    }

    public TutorialStage Process(BattleProcessContext battleContext, GameTutorialConfig tutorialConfig, SnakeTO playerSnake) {
        // Example: with 3 NPC kills at InitState and 2 NPCs spawned, the stage moves on to
        // TriggerSpell when the count equals 5.
        if (battleContext.progress.numOfKilledNPCSnakes == (initKilledNPCs + numOfNPCs)) {
            //all npcs killed successfully
            return TutorialStage.TriggerSpell;
        }
        return TutorialStage.AttackWave;
    }

    private void AddNPC(BattleProcessContext battleContext, GameTutorialConfig tutorialConfig, LongPosition pos) {
        battleContext.repositoryFactory.tutorialService.AddTutorialSnake(battleContext, pos, Direction.South, tutorialConfig.stationaryNPCTemplateId, 1, tutorialConfig.stionaryNPCBahaviourId);
        numOfNPCs++;
    }

    public bool IsInited() {
        return inited;
    }
}
