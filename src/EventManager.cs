using System.Collections.Generic;

/// <summary>
/// Event hub between scripts. The instance is created with the class, so it exists before any
/// script's Awake, OnEnable or Start uses it.
/// </summary>
public class EventManager {

    public const string PLAYER_FIRE_AVALIABLE = "PLAYER_FIRE_AVALIABLE";
    public const string CATCH_TURRET = "CATCH_TURRET";
    public const string BALL_DESELERATE = "BALL_DESELERATE";
    public const string HIDE_ALL_BALLS = "HIDE_ALL_BALLS";
    public const string GAME_OVER = "GAME_OVER";
    public const string UPDATE_PAUSE = "UPDATE_PAUSE";
    public const string UPDATE_SCORE = "UPDATE_SCORE";
    public const string UPDATE_LIFE = "UPDATE_LIFE";
    public const string TURRET_FIRE = "TURRET_FIRE";
    public const string UPDATE_SOUND = "UPDATE_SOUND";
    public const string SET_ACTIVE_PANEL = "SET_ACTIVE_PANEL";

    public static EventManager instance = new EventManager();

    private Dictionary<string, List<EventWrapper>> listeners = new Dictionary<string, List<EventWrapper>>();

    /// <summary>
    /// Wraps a handler in an object of its own, so DestroyListener removes exactly the wrapper that
    /// Listen registered.
    /// </summary>
    public class EventWrapper
    {
        private System.Action<MyEvent> handler;

        public EventWrapper(System.Action<MyEvent> handler)
        {
            this.handler = handler;
        }

        public void Invoke(MyEvent myEvent)
        {
            handler(myEvent);
        }
    }

    public void Listen(string type, EventWrapper wrapper)
    {
        if (!listeners.ContainsKey(type))
        {
            listeners[type] = new List<EventWrapper>();
        }
        listeners[type].Add(wrapper);
    }

    public void DestroyListener(string type, EventWrapper wrapper)
    {
        if (listeners.ContainsKey(type))
        {
            listeners[type].Remove(wrapper);
        }
    }

    public void FireEvent(string type)
    {
        FireEvent(type, null);
    }

    /// <summary>
    /// Calls a copy of the list, so a listener may add or remove listeners while the event runs.
    /// </summary>
    public void FireEvent(string type, object parameter)
    {
        if (!listeners.ContainsKey(type))
        {
            return;
        }
        MyEvent myEvent = new MyEvent(type, parameter);
        foreach (EventWrapper wrapper in listeners[type].ToArray())
        {
            wrapper.Invoke(myEvent);
        }
    }
}
