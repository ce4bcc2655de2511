// Stand-in for Unity's engine API (UnityEngine.Time): advanced by PlayerLoop by a fixed step per frame.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Advance(float step)
        {
            frameCount++;
            deltaTime = step;
            time += deltaTime;
        }

        internal static void ResetTime()
        {
            time = deltaTime = 0f;
            frameCount = 0;
        }
    }
}
