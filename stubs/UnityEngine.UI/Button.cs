// Stand-in for the Unity engine's UI Button: onClick calls its listeners when the button is clicked.
using System;

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            private Action listeners;

            public void AddListener(Action call)
            {
                listeners += call;
            }

            public void Invoke()
            {
                listeners?.Invoke();
            }
        }
    }
}
