/*
 * Limits battle input to what the current tutorial stage allows, on top of the base battle world.
 * Joystick moves must pass allowInput and DetectTutorialSwipe before the base handler sees them,
 * and ChangeDirectionOrDash then withholds dashing until the Dash stage. Update reads the tutorial
 * state machine each frame, to block input during swipe waits and to hold battle time paused until
 * the dash is done.
 */
using snake.gameconfig;
using snake.model;
using snake.model.tutorial;
using System.Collections;
using UnityEngine;

public class BattleTutorialWorld : BattleWorld {
    private BattleTimeMultiplier battleTimeMultiplier;

    /// <summary>
    /// Starts false and is set true only by Wait1SecThenAllowInput, which Update starts in the
    /// SwipeInput stage; until then every joystick move is dropped.
    /// </summary>
    private bool allowInput;
    public override void InitDependencies(BattleContext battleContext) {
        base.InitDependencies(battleContext);
        battleTimeMultiplier = battleContext.battleTimeMultiplier;
    }

    protected override void OnTouchMoveJoystick(Direction turningDirection, bool dash) {
        if (!allowInput || !DetectTutorialSwipe(turningDirection))
            return;

        base.OnTouchMoveJoystick(turningDirection, dash);
    }

    protected override void ChangeDirectionOrDash(SnakeTO snakeTO, Direction turningDirection, bool canDash) {
        var tutorialStage = battleModel.battle.progress.tutorialSM.tutorialStage;
		// Relies on the stage enum's ordering: any stage declared before Dash cannot dash.
		if (tutorialStage < TutorialStage.Dash)
			canDash = false;

        // A new direction, or a snake that is stopped or dizzy, counts as a turn and resumes
        // battle time before the direction changes.
        if (turningDirection != snakeTO.facing || snakeTO.isStopped || snakeTO.isDizzy) {
            battleTimeMultiplier.Unpause();
            snakeWorldService.ChangeSnakeDirection(battleModel, battleView, turningDirection, battleConfigHandler, battleEventBatcher);
        } else if (canDash && turningDirection == snakeTO.facing && !snakeTO.isStopped && !snakeTO.isDizzy) {
            // Reports the dash to the Dash stage handler before the default spell is cast.
            if (battleModel.battle.progress.tutorialSM.tutorialStage == TutorialStage.Dash) {
                var dashStateHandler = battleModel.battle.progress.tutorialSM.GetTutorialStateHandler(TutorialStage.Dash) as DashTutorialStateHandler;
                dashStateHandler.DashComplete(battleModel.actionEvents);
            }

            snakeWorldService.ApplyDefaultSpell(battleModel, battleEventBatcher, defaultSnakeSpell, snakeTO.snakeId);
        }
    }

    /// <summary>
    /// Nothing passes while the tutorial waits to start or before the stage handler is initialised.
    /// SwipeInput accepts only its expected direction and hides the prompt on a match, and every
    /// other stage accepts any direction.
    /// </summary>
    private bool DetectTutorialSwipe(Direction swipeDirection) {
        var currentTutorialStage = battleModel.battle.progress.tutorialSM.tutorialStage;
        if (currentTutorialStage == TutorialStage.WaitingToStartTutorial)
            return false;

        var currentStateHandler = battleModel.battle.progress.tutorialSM.GetTutorialStateHandler(currentTutorialStage);

        // If current handler has not initialized, return from detection
        if (!currentStateHandler.IsInited())
            return false;

        switch (currentTutorialStage) {
            case TutorialStage.SwipeInput:
                var handler = currentStateHandler as SwipeTutorialStateHandler;
                if (handler.expectedSwipe == swipeDirection) {
                    handler.HideMsgAndArrow(battleModel.actionEvents);
                    return true;
                }
                return false;

            default:
                return true;
        }
    }

    protected override void Update() {
        if (battleModel == null || battleModel.battle == null || battleModel.battle.progress == null || battleModel.battle.progress.tutorialSM == null)
            return;

        var currentTutorialStage = battleModel.battle.progress.tutorialSM.tutorialStage;
        switch (currentTutorialStage) {
            case TutorialStage.SwipeInput:
                var stageHandler = battleModel.battle.progress.tutorialSM.GetTutorialStateHandler(currentTutorialStage) as SwipeTutorialStateHandler;
                // needToWait is reset here so the 0.6 s input block starts only once per request
                // from the handler.
                if (stageHandler.needToWait) {
                    allowInput = false;
                    stageHandler.needToWait = false;
                    StartCoroutine(Wait1SecThenAllowInput());
                }
                break;

            case TutorialStage.Dash:
                var dashStateHandler = battleModel.battle.progress.tutorialSM.GetTutorialStateHandler(currentTutorialStage) as DashTutorialStateHandler;
                // Runs every frame, so battle time stays paused throughout the Dash stage until
                // the handler reports the dash.
                if (dashStateHandler.dashTriggered)
                    battleTimeMultiplier.Unpause();
                else
                    battleTimeMultiplier.Pause();
                break;
        }
        base.Update();
    }

    private IEnumerator Wait1SecThenAllowInput() {
        yield return new WaitForSeconds(0.6f);
        allowInput = true;
    }
}
