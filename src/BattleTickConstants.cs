/*
 * Per-battle values that stay fixed after construction: tick length, total ticks, map templates,
 * static collisions, quad-tree capacity, and two tick thresholds near the battle's end, derived
 * from the tick length.
 */
using snake.gameconfig;
using snake.model;

public class BattleTickConstants
{
    public readonly BattleInitTO battleInitSettings;
    public readonly int tickIntervalMs;
    public readonly int durationInTicks;
    public readonly float heroCollisionRadius;
    public readonly CollisionRepository staticCollisionRepository;
    public readonly MapTemplate mapTemplate;
    public readonly MapLevelTemplate mapLevelTemplate;
    public readonly int localMappedPlayerId;
    public readonly int quadTreeDefaultCapacity;
    public readonly int lastMinuteTickStartNum;
    public readonly int battleCountDownTick;

    public BattleTickConstants(
        int tickIntervalMs, 
        BattleInitTO initSettings, 
        MapLevelTemplate mapLevelTemplate,
        MapTemplate mapTemplate,
        CollisionRepository staticCollisionRepository,
        int quadTreeDefaultCapacity,
        int localMappedPlayerId = 0
        )
    {
        this.battleInitSettings = initSettings;
        this.tickIntervalMs = tickIntervalMs;
        durationInTicks = initSettings.durationInTicks;
        this.mapLevelTemplate = mapLevelTemplate;
        this.mapTemplate = mapTemplate;
        this.staticCollisionRepository = staticCollisionRepository;
        this.quadTreeDefaultCapacity = quadTreeDefaultCapacity;
        this.localMappedPlayerId = localMappedPlayerId;
        // Integer division, so tickIntervalMs must be non-zero. With 50 ms ticks the last minute
        // is 60000 / 50 = 1200 ticks, so a 6000-tick battle starts it at tick 4800.
        int lastMinuteJustInTicks = 60000 / tickIntervalMs;
        lastMinuteTickStartNum = durationInTicks - lastMinuteJustInTicks;
        // The countdown covers the final 3000 ms. With 50 ms ticks that is 60 ticks, so tick 5940
        // of 6000. Intervals that don't divide evenly round the tick count down.
        battleCountDownTick = durationInTicks - (3000 / tickIntervalMs);
    }
}
