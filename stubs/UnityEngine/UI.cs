// Stand-in for Unity's UI components (UnityEngine.UI), as plain state: Image, Text and Button.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Text : Behaviour
    {
        public string text = string.Empty;
    }

    public class Button : Behaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            List<Action> listeners = new List<Action>();

            public void AddListener(Action call)
            {
                listeners.Add(call);
            }

            /// <summary>Calls every listener, as a tap on the button does.</summary>
            public void Invoke()
            {
                foreach (Action call in listeners.ToArray())
                {
                    Engine.Call(call);
                }
            }
        }
    }
}
