/*
 * Wraps a seeded Mersenne Twister behind PRNG, so the same seed yields the same sequence of
 * values. The WithRecord variants first append a RandomCallTO to the battle progress's
 * randomCalls, storing the call order and its arguments but not the drawn value, and then draw
 * from the same generator.
 */
using common;
using snake.model;

/// <summary>
/// Pseudorandom number generator encapsulation
/// </summary>
public class RandomNumberGenerator : PRNG
{
    private readonly MersenneTwister rndGenerator;

    public RandomNumberGenerator(int randomSeed)
    {
        rndGenerator = new MersenneTwister();
        // The int seed is cast to uint, so negative seeds wrap; for example, -1 becomes
        // 4294967295.
        rndGenerator.Seed((uint)randomSeed);
    }

    public int GetInRange(int min, int max)
    {
        return rndGenerator.Random(min, max);
    }

    public int GetRandom()
    {
        return rndGenerator.Random();
    }

    public void Seed(uint seed)
    {
        rndGenerator.Seed(seed);
    }

    public virtual int GetInRangeWithRecord(BattleOngoingTO battleProgress, int min, int max)
    {
        var call = new RandomCallTO();
        // The sequence id is the list count before the add, so recorded calls are numbered 0, 1, 2
        // in the order they are made.
        call.seqId = battleProgress.randomCalls.Count;
        call.inRange = true;
        call.min = min;
        call.max = max;

        battleProgress.randomCalls.Add(call);

        int choosen = GetInRange(min, max);
        return choosen;
    }

    public int GetRandomWithRecord(BattleOngoingTO battleProgress)
    {
        var call = new RandomCallTO();
        call.seqId = battleProgress.randomCalls.Count;
        // inRange false marks an unbounded draw, and min and max keep their default values.
        call.inRange = false;

        battleProgress.randomCalls.Add(call);

        int choosen = GetRandom();
        return choosen;
    }
}
