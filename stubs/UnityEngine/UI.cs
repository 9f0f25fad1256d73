// Stand-in for the Unity engine: UnityEngine.Events and UnityEngine.UI (Button, Toggle, Image, Text,
// GridLayoutGroup). Listeners that a scene sets (persistent, a public method of an object, with an
// argument) are copied by Instantiate; those added with AddListener are not.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        class PersistentCall
        {
            public Object target;
            public string method;
            public object argument;
        }

        readonly List<PersistentCall> persistent = new List<PersistentCall>();

        // What Unity keeps in the scene file for an event: target.method(argument).
        public void AddPersistentListener(Object target, string method, object argument = null)
        {
            persistent.Add(new PersistentCall { target = target, method = method, argument = argument });
        }

        protected void InvokePersistent()
        {
            foreach (PersistentCall call in persistent.ToArray())
            {
                object[] args = call.argument == null ? new object[0] : new[] { call.argument };
                MethodInfo method = Array.Find(call.target.GetType().GetMethods(),
                    m => m.Name == call.method && m.GetParameters().Length == args.Length);
                Engine.Guard(() => method.Invoke(call.target, args));
            }
        }

        internal UnityEventBase CopyFor(Dictionary<Object, Object> map)
        {
            UnityEventBase copy = (UnityEventBase)Activator.CreateInstance(GetType());
            foreach (PersistentCall call in persistent)
            {
                copy.persistent.Add(new PersistentCall
                {
                    target = Mapped(call.target, map),
                    method = call.method,
                    argument = call.argument is Object obj ? Mapped(obj, map) : call.argument
                });
            }
            return copy;
        }

        static Object Mapped(Object obj, Dictionary<Object, Object> map)
        {
            return map.ContainsKey(obj) ? map[obj] : obj;
        }
    }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            calls.Add(call);
        }

        public void Invoke()
        {
            InvokePersistent();
            foreach (UnityAction call in calls.ToArray()) Engine.Guard(() => call());
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            calls.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            InvokePersistent();
            foreach (UnityAction<T0> call in calls.ToArray()) Engine.Guard(() => call(arg0));
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent : UnityEvent { }

        /// <summary>
        /// Nothing in this stub clicks a button. onClick runs only when code calls Invoke, while
        /// Unity fires it on a pointer click or a submit.
        /// </summary>
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Toggle : MonoBehaviour
    {
        public class ToggleEvent : UnityEvent<bool> { }

        public ToggleEvent onValueChanged = new ToggleEvent();
        bool on;

        // A new value is sent to onValueChanged.
        public bool isOn
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }

    public class Text : MonoBehaviour
    {
        public string text = string.Empty;
    }

    public class GridLayoutGroup : MonoBehaviour { }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
}
