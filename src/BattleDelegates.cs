using snake.model;
using snake.model.events;

/// <summary>
/// Callback BattleLogicService takes a snapshot of the progress through (BattleModel.CreateSnapshot).
/// </summary>
public delegate void CreateSnapshot(BattleOngoingTO progress);

/// <summary>
/// A battle event the model took in, with the tick it came in at.
/// </summary>
public delegate void ReceivedBattleEvent(int tickNum, BattleEvent battleEvent);

/// <summary>
/// A battle event that came too late to be applied.
/// </summary>
public delegate void LostBattleEvent(BattleEvent battleEvent);

public delegate void OnPlayerNotFound(string playerId, string battleId);

/// <summary>
/// Whether a collided hero counts for FirstXHeroCollisionHandler.
/// </summary>
public delegate bool IsValid(CollidableContext collidableContext, HeroTO hero);
