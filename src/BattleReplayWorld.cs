/*
 * Drives the replay's view. InitDependencies takes the world initializer, view service and
 * repository factory from the context; StartBattle builds a BattleView for the local mapped
 * player, binds it and steps the initializer's view setup; Update then has the view service tick
 * the view each frame while shouldUpdate holds.
 */
using System.Collections;
using snake.model;
using UnityEngine;

public class BattleReplayWorld : GizmosWorld
{
    private BattleContext battleContext;
    
    private BattleWorldInitializer battleWorldInitializer;
    
    private BattleSession battleSession;
    
    public void InitDependencies(BattleContext battleContext, BattleSession battleSession)
    {
        this.battleContext = battleContext;
        
        this.battleWorldInitializer = battleContext.battleWorldInitializer;
        
        this.battleRepositoryFactory = battleWorldInitializer.battleViewService.battleRepositoryFactory;
        
        this.battleViewService = battleWorldInitializer.battleViewService;
        
        this.battleSession = battleSession;
    }
    
    public IEnumerator StartBattle(BattleModel battle, BattleConfigHandler battleConfigHandler, UserProfile localPlayer)
    {
        this.battleModel = battle;
        
        this.battleView = new BattleView(transform, battle.localMappedPlayerId);
        
        battleContext.BindBattleView(battleView);

        var task = battleWorldInitializer.InitBattleWorldView(this.battleModel, this.battleView, gameObject);
        
        // Yields null instead of task.Current, so each setup step takes one frame and nested wait
        // values are not forwarded.
        while (task.MoveNext())
        {
            yield return null;
        }
    }
    
    private void OnDestroyed()
    {

    }
    
    // Update is called once per frame
    void Update()
    {
        // EndBattle clears shouldUpdate, which stops these per-frame view ticks.
        if (battleViewService != null && battleModel != null && battleView != null && battleView.shouldUpdate)
        {
            battleViewService.Tick(battleModel, battleView, battleSession);
        }
    }

}
