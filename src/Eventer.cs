using System.Collections.Generic;

/// <summary>
/// Game-wide events by name, on the main thread. Fire calls the listeners in the order they were
/// added; a listener added while firing waits for the next Fire, and one removed while firing is
/// not called.
/// </summary>
public static class Eventer
{
    public class Listener
    {
        public string name;
        public CALLBACK callback;
        public bool removed;
    }

    private static Dictionary<string, List<Listener>> listeners = new Dictionary<string, List<Listener>>();

    public static Listener Listen(string name, CALLBACK cb)
    {
        List<Listener> list;
        if (!listeners.TryGetValue(name, out list))
        {
            list = new List<Listener>();
            listeners.Add(name, list);
        }
        Listener listener = new Listener();
        listener.name = name;
        listener.callback = cb;
        list.Add(listener);
        return listener;
    }

    public static void Remove(Listener listener)
    {
        listener.removed = true;
        List<Listener> list;
        if (listeners.TryGetValue(listener.name, out list))
        {
            list.Remove(listener);
        }
    }

    /// <summary>
    /// Every listener gets the same args array; Fire(name) alone passes an empty one.
    /// </summary>
    public static void Fire(string name, params object[] args)
    {
        List<Listener> list;
        if (!listeners.TryGetValue(name, out list) || list.Count == 0)
        {
            return;
        }
        foreach (Listener listener in list.ToArray())
        {
            if (!listener.removed && listener.callback != null)
            {
                listener.callback(args);
            }
        }
    }
}
