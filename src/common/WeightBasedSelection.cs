using System;
using System.Collections.Generic;

namespace common
{
    /// <summary>
    /// This method allows for selecting items from a list which are weighted depending on their priority. 
    /// Just add indexes and weights for the most simple usage.
    /// </summary>
    public class WeightBasedSelection<T>
    {
        /// <summary>
        /// Weights are expected to be non-negative; zero-weight items are never picked.
        /// </summary>
        PRNG randomGenerator;

        List<WeightedItem<T>> items = new List<WeightedItem<T>>();
        public int TotalWeight { get; private set; }

        private class WeightedItem <J>
        {
            public int weight;
            public J item;

            public WeightedItem(int weight, J item)
            {
                this.weight = weight;
                this.item = item;
            }

        }

        public WeightBasedSelection(PRNG randomGenerator)
        {
            this.randomGenerator = randomGenerator;
            TotalWeight = 0;
        }

        public void AddItem(int weight, T item)
        {
            TotalWeight += weight;
            items.Add(new WeightedItem<T>(weight, item));
        }

        /// <summary>
        /// Selects an item from given set of candidates based on weight
        /// </summary>
        public T Select()
        {
            // A draw in [0, TotalWeight) falls into one cumulative band; with weights 2 and 3,
            // draws 0-1 pick the first item and 2-4 the second.
            int rand = randomGenerator.GetInRange(0, TotalWeight);
            int currentWeight = 0;
            foreach (WeightedItem<T> candidate in items) 
            {
                currentWeight += candidate.weight;
                if (rand < currentWeight)
                {
                    return candidate.item;
                }
            }
            // Reached when there are no items or TotalWeight is zero or negative.
            throw new InvalidOperationException("Cannot find any element suitable in the weighted selection!");
        }
    }
}
