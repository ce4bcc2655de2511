/*
 * Advances a battle model in fixed ticks measured against a clock. Tick_Routine waits until the
 * battle start time, then every frame runs the ticks the clock has reached, checking every half
 * second while the stage is Paused. After the expected ticks, or once the model ends, it keeps
 * enqueuing end events until the model reports ended. TickToTime converts a time into a tick
 * number, TickToTickNum into a tick count, and TickNumOfTimes runs OnPreTicking and then all
 * snakes for each tick before passing any missed event keys to the batcher.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using snake.model;
using UnityEngine;

public class BattleSimulator
{
    private readonly common.ClockTime clockTime;
    private readonly BattleLogicService battleLogicService;
    private readonly MissingEventBatcher missingEventBatcher;

    public System.Action<BattleModel> OnPreTicking;

    public BattleSimulator(common.ClockTime clockTime, BattleRepositoryFactory battleRepositoryFactory, MissingEventBatcher missingEventBatcher)
    {
        this.clockTime = clockTime;
        this.battleLogicService = new BattleLogicService(battleRepositoryFactory);
        this.missingEventBatcher = missingEventBatcher;
    }

    public IEnumerator Tick_Routine(BattleModel battleModel)
    {
        BattleInitTO initSettings = battleModel.battle.initSettings;
        
        long tickIntervalMs = battleModel.tickConstants.tickIntervalMs;
        // A zero or negative interval falls back to 16 ms.
        if (tickIntervalMs <= 0) tickIntervalMs = 16; // 60fps
        
        long startTime = initSettings.startTime;
        long expectedNumOfTicks = initSettings.durationInTicks;
        
        // Waits the seconds left until startTime; with startTime at the current clock this is
        // about zero.
        yield return new WaitForSeconds((startTime - clockTime.GetCurrentTimeLongMs()) / 1000.0f);

        // If expectedNumOfTicks is bigger than battleModel.GetCurrentTickNum, then this indicates a battle 
        // probably terminated in mid-battle, best to use IsEnded as an alternative condition,
        // below delay how ever is still required until all (esp long running) events has been processed
        while (expectedNumOfTicks >= battleModel.GetCurrentTickNum() && !battleModel.IsEnded())
        {
            // While paused, no ticks run and the loop checks again every 0.5 s.
            if (battleModel.battleStage == BattleStage.Paused)
            {
                yield return new WaitForSeconds(0.5f);
            }
            else
            {
                TickToTime(clockTime.GetCurrentTimeLongMs(), battleModel);

                yield return null;
            }
        }
        // allow final events to be consumed
        while (!battleModel.IsEnded())
        {
            // Re-enqueued every 0.2 s until the model reports ended.
            battleModel.actionEvents.Enqueue(new BattleEndEvent(battleModel.GetCurrentTickNum()));
            yield return new WaitForSeconds(0.2f);
        }
    }

    public void TickToTime(long timeToTickTo, BattleModel battleModel)
    {
        long battleStartTime = battleModel.battle.initSettings.startTime;
        long tickInterval = battleModel.tickConstants.tickIntervalMs;
        if (tickInterval <= 0) tickInterval = 16; // 60fps

        // Example: start 1000, time 3500, interval 50 gives (3500 - 1000) / 50 = 50.
        int toTickNum = (int)((timeToTickTo - battleStartTime) / tickInterval);

        TickToTickNum(toTickNum, battleModel);
    }

    public void TickToTickNum(int tickToNum, BattleModel battleModel)
    {
        // A target at or below the current tick gives zero or fewer, so nothing runs; the model
        // never goes back.
        int numOfTicks = tickToNum - battleModel.GetCurrentTickNum();
        TickNumOfTimes(numOfTicks, battleModel);
    }

    public void TickNumOfTimes(int numOfTicks, BattleModel battleModel)
    {
        for (int i = 0; i < numOfTicks; ++i)
        {
            if(OnPreTicking != null)
            {
                OnPreTicking(battleModel);
            }
            battleLogicService.TickAllSnakes(battleModel);
        }
        if(missingEventBatcher != null)
        {
            if (battleModel.missedEvents.Count > 0)
            {
                // The batcher gets a copy of the missed keys, taken once after the whole batch of
                // ticks.
                List<snake.model.events.EventKey> missingKeysToRetrieve = new List<snake.model.events.EventKey>(battleModel.missedEvents);
                missingEventBatcher.RetrieveMissingEvent(battleModel.localMappedPlayerId, missingKeysToRetrieve);
            }
            
        }
    }

    public void Close()
    {
    }
}
