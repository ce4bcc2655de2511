using System;
using UnityEngine;

/// <summary>
/// A context is the object that hands out the services of one scope: the whole game
/// (GlobalContext) or one battle (BattleContext, whose parent is the global context). Create puts
/// the context on a new game object, lets the caller bind what the context must find already in
/// place (preBinding, may be null), and then has the context bind its own services.
/// </summary>
public abstract class GameContext : MonoBehaviour
{
    public static T Create<T>(string name, GameContext parent, Action<T> preBinding) where T : GameContext
    {
        GameObject contextObject = new GameObject(name);
        T context = contextObject.AddComponent<T>();
        if (preBinding != null)
        {
            preBinding(context);
        }
        context.Bind(parent);
        return context;
    }

    /// <summary>
    /// Binds the context's services; parent is the enclosing context, or null for the global one.
    /// </summary>
    protected abstract void Bind(GameContext parent);
}
