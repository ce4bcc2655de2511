using System.Collections.Generic;

public static class RandomListShuffle {

    /// <summary>
    /// Shuffles the list in place. Lists with fewer than two items are left unchanged. The same
    /// seed always gives the same order.
    /// </summary>
    public static void RandomPermutation<T>(List<T> sequence, int seed) {
        RandomNumberGenerator rng = new RandomNumberGenerator(seed);
        for (int i = 0; i < sequence.Count - 1; i++) {
            int j = rng.GetInRange(i, sequence.Count);
            if (i != j) {
                T tmp = sequence[i];
                sequence[i] = sequence[j];
                sequence[j] = tmp;
            }
        }
    }

}
