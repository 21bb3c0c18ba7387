using System.Collections.Generic;

/// <summary>
/// A group of Eventer listeners that are dropped together by ClearEvent.
/// </summary>
public class EventScope
{
    private List<Eventer.Listener> listeners = new List<Eventer.Listener>();

    /// <summary>
    /// Listening twice to the same name adds two listeners; each Fire then calls cb twice.
    /// </summary>
    public void Listen(string name, CALLBACK cb)
    {
        listeners.Add(Eventer.Listen(name, cb));
    }

    public void ClearEvent()
    {
        foreach (Eventer.Listener listener in listeners)
        {
            Eventer.Remove(listener);
        }
        listeners.Clear();
    }
}
