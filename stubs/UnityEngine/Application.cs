// Stand-in for Unity's engine API (UnityEngine.Application, RuntimePlatform): dataPath is the project's folder, as Unity's
// Assets folder (the one that holds the Resources folder the stand-in reads), persistentDataPath a folder under the
// system's temporary folder (both settable), logMessageReceived is raised by Debug, OpenURL does nothing.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        static string dataPathField;
        static string persistentDataPathField;

        public static string dataPath
        {
            get
            {
                if (dataPathField == null && Resources.Root != null) dataPathField = Path.GetDirectoryName(Path.GetFullPath(Resources.Root));
                return Folder(ref dataPathField, "data");
            }
            set { dataPathField = value; }
        }

        public static string persistentDataPath
        {
            get { return Folder(ref persistentDataPathField, "persistent"); }
            set { persistentDataPathField = value; }
        }

        static string Folder(ref string field, string kind)
        {
            if (field == null) field = Path.Combine(Path.GetTempPath(), "snake-unity", kind);
            Directory.CreateDirectory(field);
            return field;
        }

        public static bool isPlaying { get { return true; } }
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static string identifier { get; set; } = "com.example.snake";
        public static string productName { get; set; } = "Snake";
        public static int targetFrameRate { get; set; } = -1;

        public static void OpenURL(string url) { }

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            var handler = logMessageReceived;
            if (handler != null) handler(condition, stackTrace ?? Environment.StackTrace, type);
        }
    }
}
