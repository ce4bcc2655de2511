using snake.gameconfig.tutorial;
using snake.model;
using snake.model.tutorial;

/// <summary>
/// One stage of the battle tutorial: TutorialStateMachine inits it on entry and processes it each
/// tick; Process gives the stage to go on with (its own to stay). IsInited tells whether the stage
/// has been set up, so that input meant for it can be taken.
/// </summary>
public interface TutorialStateHandler
{
	void InitState(BattleProcessContext battleContext, GameTutorialConfig tutorialConfig, SnakeTO playerSnake);

	TutorialStage Process(BattleProcessContext battleContext, GameTutorialConfig tutorialConfig, SnakeTO playerSnake);

	bool IsInited();
}
