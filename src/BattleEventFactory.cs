/*
 * Builds the player input events of a battle, each set to fire at tick currentTick + delayedTicks.
 * Each event is tagged with an EventKey made of the mapped player id and a sequence number. For
 * example, current tick 120 with delay 3 gives tick 123. Apart from this shared stamping, each
 * method only copies its own arguments into a new event, holding no state between calls.
 */
using snake.gameconfig;
using snake.model.events;
using snake.model;

public class BattleEventFactory {
	public BattleEventFactory() {
		
	}

	public BattleEvent ToggleSnakeMovement(int playerId, int currentTick, int delayedTicks, int seqId) {
		int div = (currentTick+ delayedTicks);
		ToggleSnakeMovementEvent toggleMovement = new ToggleSnakeMovementEvent();
		toggleMovement.tickNum = div;
		toggleMovement.eventKey = new EventKey();
		toggleMovement.eventKey.mappedPlayerId = playerId;
		toggleMovement.eventKey.seqId = seqId;
		return toggleMovement;
	}

	public BattleEvent RotateSnakeHeroesEvent(int playerId, int currentTick, int delayedTicks, int seqId) {
		int div = (currentTick+ delayedTicks);
		RotateSnakeHeroesEvent rotateSnakeHeroesEvent = new RotateSnakeHeroesEvent();
		rotateSnakeHeroesEvent.tickNum = div;
		rotateSnakeHeroesEvent.eventKey = new EventKey();
		rotateSnakeHeroesEvent.eventKey.mappedPlayerId = playerId;
		rotateSnakeHeroesEvent.eventKey.seqId = seqId;
		return rotateSnakeHeroesEvent;
	}

	public BattleEvent ChangeDirection(int playerId, int currentTick, int delayedTicks, Direction direction, int seqId) {
		int div = (currentTick+ delayedTicks);
		ChangeDirectionEvent changeDirection = new ChangeDirectionEvent();
		changeDirection.tickNum = div;
		changeDirection.direction = direction;
		changeDirection.eventKey = new EventKey();
		changeDirection.eventKey.mappedPlayerId = playerId;
		changeDirection.eventKey.seqId = seqId;
		return changeDirection;
	}

	/// <summary>
	/// Unlike the snake-wide events, a speed change also names the single hero it applies to.
	/// </summary>
	public BattleEvent ChangeSpeed(int playerId, int heroId, int currentTick, int delayedTicks, int speed, int seqId) {
		int div = (currentTick+ delayedTicks);
		ChangeSpeedEvent changeSpeed = new ChangeSpeedEvent();
		changeSpeed.tickNum = div;
		changeSpeed.speed = speed;
		changeSpeed.heroId = heroId;
		changeSpeed.eventKey = new EventKey();
		changeSpeed.eventKey.mappedPlayerId = playerId;
		changeSpeed.eventKey.seqId = seqId;
		return changeSpeed;
	}

	/// <summary>
	/// Carries both the spell template id and its index, plus the acting hero and the aim point, so
	/// the handler can tell which of the hero's spells is cast and where.
	/// </summary>
	public BattleEvent ApplySpell(int playerId, int currentTick , int delayedTicks, int seqId, string spellTemplateId, 
		int spellIndex, int heroId, snake.gameconfig.LongPosition aimPosition) {
		int div = (currentTick + delayedTicks);
		ApplySpellEvent applySpell = new ApplySpellEvent();
		applySpell.tickNum = div;
		applySpell.eventKey = new EventKey();
		applySpell.eventKey.mappedPlayerId = playerId;
		applySpell.eventKey.seqId = seqId;
		applySpell.spellTemplateId = spellTemplateId;
		applySpell.spellIndex = spellIndex;
		applySpell.heroId = heroId;
		applySpell.aimPosition = aimPosition;
		return applySpell;
	}

	/// <summary>
	/// Targets a whole snake by snakeId instead of a single hero, and carries no aim position.
	/// </summary>
	public BattleEvent ApplySnakeSpell(int playerId, int currentTick, int delayedTicks, int seqId, string spellTemplateId, 
		int snakeId) {
		int div = (currentTick + delayedTicks);
		ApplySnakeSpellEvent applyGlobalSpell = new ApplySnakeSpellEvent();
		applyGlobalSpell.tickNum = div;
		applyGlobalSpell.eventKey = new EventKey();
		applyGlobalSpell.eventKey.mappedPlayerId = playerId;
		applyGlobalSpell.eventKey.seqId = seqId;
		applyGlobalSpell.spellTemplateId = spellTemplateId;
		applyGlobalSpell.snakeId = snakeId;
		return applyGlobalSpell;
	}

	public BattleEvent ReviveSnake(int playerId, int currentTick , int delayedTicks, int seqId) {
		int div = (currentTick + delayedTicks);
		ReviveSnakeEvent reviveSnakeEvent = new ReviveSnakeEvent();
		reviveSnakeEvent.tickNum = div;
		reviveSnakeEvent.eventKey = new EventKey();
		reviveSnakeEvent.eventKey.mappedPlayerId = playerId;
		reviveSnakeEvent.eventKey.seqId = seqId;
		return reviveSnakeEvent;
	}
}
