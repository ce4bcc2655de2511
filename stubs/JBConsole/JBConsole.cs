// Stand-in for JBConsole, the in-game debug console (JBConsole, its menu, JBLogger, the
// JBCVisibleOnPress and JBCEmail plugins). Nothing is drawn: the console keeps its menu entries,
// its visibility and the log lines written to it. A press on the console's object shows it
// (JBCVisibleOnPress); while visible, each menu entry is a button named after it, whose click runs
// its action.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class JBConsole : MonoBehaviour
{
    public static JBConsole instance;

    private JBCMenu menu;

    public JBCMenu Menu
    {
        get { return menu; }
    }

    public bool Visible
    {
        get { return menu.entries.activeSelf; }
        set { menu.entries.SetActive(value); }
    }

    public static JBConsole Start(bool resetLog = true)
    {
        if (instance == null)
        {
            instance = new GameObject("JBConsole").AddComponent<JBConsole>();
            instance.menu = new JBCMenu(instance.transform);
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

// The entries are buttons under one object of the console, active while the console is visible.
public class JBCMenu
{
    internal readonly GameObject entries = new GameObject("Menu");

    internal JBCMenu(Transform console)
    {
        entries.transform.SetParent(console, false);
        entries.SetActive(false);
    }

    public void Add(string name, Action action)
    {
        var entry = new GameObject(name);
        entry.transform.SetParent(entries.transform, false);
        entry.AddComponent<Button>().onClick.AddListener(() => action());
    }

    public void Remove(string name)
    {
        foreach (Transform entry in entries.transform)
        {
            if (entry.name == name)
            {
                entry.gameObject.SetActive(false);
                UnityEngine.Object.Destroy(entry.gameObject);
            }
        }
    }
}

// Shows the console when its object is pressed.
public class JBCVisibleOnPress : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        GetComponent<JBConsole>().Visible = true;
    }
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
