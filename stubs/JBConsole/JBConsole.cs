// Stand-in for JBConsole, the in-game debug console (JBConsole, its menu, JBLogger, the
// JBCVisibleOnPress and JBCEmail plugins). Nothing is drawn: the console keeps its menu entries
// (a name and its action), its visibility and the log lines written to it.
using System;
using System.Collections.Generic;
using UnityEngine;

public class JBConsole : MonoBehaviour
{
    public static JBConsole instance;

    private readonly JBCMenu menu = new JBCMenu();

    public JBCMenu Menu
    {
        get { return menu; }
    }

    public bool Visible { get; set; }

    public static JBConsole Start(bool resetLog = true)
    {
        if (instance == null)
        {
            instance = new GameObject("JBConsole").AddComponent<JBConsole>();
        }
        if (resetLog)
        {
            JBLogger.Clear();
        }
        return instance;
    }

    public T RegisterPlugin<T>() where T : Component
    {
        return gameObject.AddComponent<T>();
    }
}

public class JBCMenu
{
    private readonly List<KeyValuePair<string, Action>> entries = new List<KeyValuePair<string, Action>>();

    public void Add(string name, Action action)
    {
        entries.Add(new KeyValuePair<string, Action>(name, action));
    }

    public void Remove(string name)
    {
        entries.RemoveAll(entry => entry.Key == name);
    }
}

// Shows the console when the screen is pressed; there is no screen here.
public class JBCVisibleOnPress : MonoBehaviour
{
}

public static class JBCEmail
{
    // Mailing the log needs the device's mail client; nothing is registered or sent here.
    public static void RegisterToConsole(JBConsole console, string address, string subject)
    {
    }
}

public enum ConsoleLevel
{
    Debug,
    Info,
    Warn,
    Error
}

public static class JBLogger
{
    private const int MaxLogs = 500;
    private static readonly List<string> logs = new List<string>();

    public static void Add(ConsoleLevel level, string channel, string message)
    {
        logs.Add(level + (channel != null ? " [" + channel + "] " : " ") + message);
        if (logs.Count > MaxLogs)
        {
            logs.RemoveAt(0);
        }
    }

    internal static void Clear()
    {
        logs.Clear();
    }
}
