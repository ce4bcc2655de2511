/*
 * Connects the battle scene to its services, starts the battle view, and turns the local player's
 * direction input into snake commands. InitDependencies must run first, because every other method
 * reads the services it stores from the BattleContext. StartBattle builds the view through
 * BattleWorldInitializer and then waits in a separate coroutine for the HUD controls so it can
 * subscribe to direction input. Per-frame view ticks run only between StartUpdate and StopUpdate.
 */
using System.Collections;
using System.Collections.Generic;
using MovementEffects;
using snake.gameconfig;
using snake.gameconfig.spells;
using snake.model;
using UnityEngine;

public class BattleWorld : GizmosWorld, IBattleWorld
{
    protected BattleContext battleContext;
    protected BattleEventBatcher battleEventBatcher;
    BattleWorldInitializer battleWorldInitializer;
    protected TurnIndicationService turnIndicationService;
    protected BattleSession battleSession;
    protected BattleEventFactory battleEventFactory;
    protected SnakeWorldService snakeWorldService;
    protected BattleConfigHandler battleConfigHandler;
    protected SpellTemplate defaultSnakeSpell;
    protected bool updateEnabled;

    private float epsilonSwipeInput;
    private Vector2 lastTurnedDirection;

    /// <summary>
    /// Fills the service fields from the context. battleRepositoryFactory is assigned before the
    /// event factory and config handler are read from it. If the configured default spell id does
    /// not resolve, this throws BattleCreationException, so a later dash never casts a null spell.
    /// </summary>
    public virtual void InitDependencies(BattleContext battleContext)
    {
        this.battleContext = battleContext;
        battleEventBatcher = battleContext.battleEventBatcher;
        battleWorldInitializer = battleContext.battleWorldInitializer;
        turnIndicationService = battleContext.turnIndicationService;
        battleRepositoryFactory = battleContext.battleRepositoryFactory;
        battleViewService = battleContext.battleViewService;
        battleSession = battleContext.battleSession;
        battleEventFactory = battleRepositoryFactory.battleEventFactory;
        snakeWorldService = battleContext.snakeWorldService;
        battleConfigHandler = battleRepositoryFactory.battleConfigHandler;
        defaultSnakeSpell = battleConfigHandler.config.GetSpellTemplate(battleConfigHandler.config.root.battleConfig.defaultSnakeSpellId);
        if (defaultSnakeSpell == null)
        {
            throw new BattleCreationException("cannot find snake default snake spell " + battleConfigHandler.config.root.battleConfig.defaultSnakeSpellId);
        }

        epsilonSwipeInput = battleContext.battleRepositoryFactory.battleConfigHandler.config.root.battleConfig.epsilonSwipeInput;
    }

    /// <summary>
    /// Steps through the initializer's enumerator by hand and yields each of its values, so the
    /// caller's coroutine sees every loading step. The HUD listener starts as its own coroutine, so
    /// this method finishes without waiting for the HUD.
    /// </summary>
    public IEnumerator StartBattle(BattleModel battle)
    {
        battleModel = battle;
        battleView = new BattleView(transform, battle.localMappedPlayerId);
        battleContext.BindBattleView(battleView);

        IEnumerator task = battleWorldInitializer.InitBattleWorldView(battleModel, battleView, gameObject);
        while (task.MoveNext())
        {
            yield return task.Current;
        }

        StartCoroutine(AddBattleHudListeners());
    }

    /// <summary>
    /// Polls once per frame until both the HUD and its active controls exist, because either can
    /// appear after the battle view is ready.
    /// </summary>
    private IEnumerator AddBattleHudListeners()
    {
        while (battleContext.battleHud == null || battleContext.battleHud.activeControls == null)
        {
            yield return null;
        }

        battleContext.battleHud.activeControls.onDirectionInput += OnTouchMoveJoystick;
    }

    public void StartUpdate()
    {
        updateEnabled = true;
    }

    public void StopUpdate()
    {
        updateEnabled = false;
    }

    /// <summary>
    /// Unsubscribes only when the HUD and controls still exist; if the listener coroutine never
    /// subscribed, there is nothing to remove.
    /// </summary>
    void OnDestroy()
    {
        if (battleContext.battleHud != null && battleContext.battleHud.activeControls != null)
        {
            battleContext.battleHud.activeControls.onDirectionInput -= OnTouchMoveJoystick;
        }
    }

    /// <summary>
    /// Input is ignored when the local player has no snake in the model.
    /// </summary>
    protected virtual void OnTouchMoveJoystick(Direction turningDirection, bool dash)
    {
        var snakeTO = battleModel.GetSnakeForPlayer(battleModel.localMappedPlayerId);
        if (snakeTO != null)
        {
            ChangeDirectionOrDash(snakeTO, turningDirection, dash);
        }
    }

    /// <summary>
    /// A different direction always turns the snake, and so does any direction while it is dizzy or
    /// stopped. Input in the current facing direction casts the default spell (a dash) only when
    /// dash is requested and the snake is free to move.
    /// </summary>
    protected virtual void ChangeDirectionOrDash(SnakeTO snakeTO, Direction turningDirection, bool canDash)
    {
        if (turningDirection != snakeTO.facing || snakeTO.isDizzy || snakeTO.isStopped)
        {
            snakeWorldService.ChangeSnakeDirection(battleModel, battleView, turningDirection, battleConfigHandler, battleEventBatcher);
        }
        else if (canDash && turningDirection == snakeTO.facing && !snakeTO.isDizzy && !snakeTO.isStopped)
        {
            snakeWorldService.ApplyDefaultSpell(battleModel, battleEventBatcher, defaultSnakeSpell, snakeTO.snakeId);
        }
    }

    /// <summary>
    /// Returns a signed angle in degrees. The sign comes from the dot product with vec1 rotated 90°
    /// counter-clockwise. For example, vec1 (1,0) and vec2 (0,1) give +90, and vec2 (0,-1) gives
    /// -90.
    /// </summary>
    protected float AngleBetweenVector2(Vector2 vec1, Vector2 vec2)
    {
        Vector2 diffHorizontal = new Vector2(-vec1.y, vec1.x); 
        float sign = (Vector2.Dot(diffHorizontal, vec2) < 0) ? -1.0f : 1.0f;
        return Vector2.Angle(vec1, vec2) * sign;
    }

    /// <summary>
    /// A drag counts as a tap only when both axes stay under the configured epsilon. With an
    /// epsilon of 10, a drag of (3,-4) is a tap and (12,0) is not.
    /// </summary>
    private bool isSingleTap(Vector2 diffStartEnd)
    {
        return Mathf.Abs(diffStartEnd.x) < epsilonSwipeInput && Mathf.Abs(diffStartEnd.y) < epsilonSwipeInput;
    }

    private void HandleSingleTap()
    {
        var snakeTO = battleModel.GetSnakeForPlayer(battleModel.localMappedPlayerId);
        if (snakeTO != null)
        {
            snakeWorldService.ToggleSnakeEvent(battleModel, battleView, battleConfigHandler, battleEventBatcher);
        }
     }

    /// <summary>
    /// The Tick runs only while updates are enabled and the view service, model and view all exist
    /// and the view asks to be updated.
    /// </summary>
    protected virtual void Update()
    {
        if (!updateEnabled) return;

        if (battleViewService != null && battleModel != null && battleView != null && battleView.shouldUpdate)
        {
            battleViewService.Tick(battleModel, battleView, battleSession);
        }
    }
}
