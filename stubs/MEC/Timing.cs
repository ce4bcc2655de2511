// Stands in for MEC, More Effective Coroutines (MovementEffects.Timing): a scheduler of IEnumerator<float> coroutines
// on a MonoBehaviour that the engine stand-in's frame loop updates. A coroutine runs to its first yield at once; a
// yielded value is the local time to resume at (WaitForSeconds gives now + seconds), and WaitForOneFrame (or any time
// already past) resumes it on the next frame. The local time advances by Time.deltaTime each frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MovementEffects
{
    public class Timing : MonoBehaviour
    {
        public const float WaitForOneFrame = float.NegativeInfinity;

        private static Timing instance;

        private float localTime;
        private readonly List<IEnumerator<float>> coroutines = new List<IEnumerator<float>>();
        private readonly List<float> resumeTimes = new List<float>();

        public static Timing Instance
        {
            get
            {
                if (instance == null)
                {
                    GameObject host = new GameObject("Movement Effects");
                    instance = host.AddComponent<Timing>();
                }
                return instance;
            }
        }

        public static float WaitForSeconds(float waitTime)
        {
            if (float.IsNaN(waitTime))
                waitTime = 0f;
            return Instance.localTime + waitTime;
        }

        public static IEnumerator<float> RunCoroutine(IEnumerator<float> coroutine)
        {
            Timing timing = Instance;
            if (timing.Step(coroutine))
            {
                timing.coroutines.Add(coroutine);
                timing.resumeTimes.Add(coroutine.Current);
            }
            return coroutine;
        }

        // Runs the coroutine to its next yield; false once it has ended (or thrown, which is logged).
        private bool Step(IEnumerator<float> coroutine)
        {
            try
            {
                return coroutine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return false;
            }
        }

        private void Update()
        {
            localTime += Time.deltaTime;
            // Those started during this update wait for the next frame.
            int count = coroutines.Count;
            for (int i = 0; i < count; i++)
            {
                IEnumerator<float> coroutine = coroutines[i];
                if (coroutine == null || resumeTimes[i] > localTime)
                    continue;
                if (Step(coroutine))
                {
                    resumeTimes[i] = coroutine.Current;
                }
                else
                {
                    coroutines[i] = null;
                }
            }
            for (int i = coroutines.Count - 1; i >= 0; i--)
            {
                if (coroutines[i] == null)
                {
                    coroutines.RemoveAt(i);
                    resumeTimes.RemoveAt(i);
                }
            }
        }
    }
}
