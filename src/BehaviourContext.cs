/*
 * Gathers what one behaviour evaluation needs for a hero: its snake, the hero, the spawn point,
 * and copies of the hero's stored target, path and collision flags. The first constructor may have
 * to create the behaviour state before copying from it. If the hero has none, it picks a
 * predefined template from the map and prepares the hero as a bot. The second constructor keeps
 * only the battle context and the attack cooldown.
 */
using System;
using System.Collections.Generic;
using snake.model;
using snake.gameconfig;

public class BehaviourContext {
    public readonly SnakeTO snake;
    public readonly HeroTO behavingHero;
    public readonly LongPosition spawnCenter;
    public LongPosition targetPosition;
    public LongPosition startedPosition;
    public List<LongPosition> path;
    public int pathIndex;
    public Boolean isCollidedStatic;
    public Boolean isCollidedHero;
    public readonly BattleProcessContext battleProcessContext;
    public int attackCooldownTicks;

    public BehaviourContext(BattleProcessContext battleProcessContext, SnakeTO snake, LongPosition spawnCenter, HeroTO behavingHero) {
        this.behavingHero = behavingHero;
        if (behavingHero.behaviourState == null) {
            MapTemplate mapTemplate = battleProcessContext.tickConstants.mapTemplate;
            // Beginner battles use the map's beginner behaviour when it is non-empty and otherwise
            // fall back to the missing-player behaviour. Non-beginner battles always use the
            // missing-player behaviour.
            string predefinedBehaviourTemplateId = battleProcessContext.tickConstants.battleInitSettings.IsBeginnerBattle()
                ? !string.IsNullOrEmpty(mapTemplate.npcBehaviourForBeginnerPlayer) ? mapTemplate.npcBehaviourForBeginnerPlayer : mapTemplate.npcBehaviourForMissingPlayer
                : mapTemplate.npcBehaviourForMissingPlayer;
            PredefinedBehaviourTemplate predefinedBehaviourTemplate = battleProcessContext.repositoryFactory.battleConfigHandler.config.GetPredefinedBehaviourTemplate(predefinedBehaviourTemplateId);
            battleProcessContext.repositoryFactory.npcService.PrepareBotHero(behavingHero, predefinedBehaviourTemplate, mapTemplate);
        }

        // Every copy below reads behaviourState, so the preparation step above has to leave it set
        // for a hero that had none.
        BehaviourStateTO behaviourState = behavingHero.behaviourState;
        this.battleProcessContext = battleProcessContext;
        this.snake = snake;
        this.spawnCenter = spawnCenter;
        // Start, target, path, progress index and both collision flags are copied here once, at
        // construction. Later changes to the stored state are not seen by this context.
        this.startedPosition = behaviourState.startingPosition;
        this.targetPosition = behaviourState.targetPosition;
        this.path = behaviourState.path;
        this.pathIndex = behaviourState.pathProgressIndex;
        this.isCollidedStatic = behaviourState.isCollided;
        this.isCollidedHero = behaviourState.isCollidedHero;
    }

    /// <summary>
    /// Leaves the snake, hero, spawn center, path and collision fields at their defaults. Only the
    /// cooldown is taken from the given state.
    /// </summary>
    public BehaviourContext(BattleProcessContext battleProcessContext, BehaviourStateTO behaviourState) {
        this.battleProcessContext = battleProcessContext;
        this.attackCooldownTicks = behaviourState.attackCooldownTicks;
    }
}
