// Stand-in for the Unity engine: the player loop. The host (example/ and the tests) registers its
// scenes, loads the first one and runs frames; this class calls Awake, Start, Update, OnDestroy and
// the application messages on the scripts as Unity does, runs coroutines, copies objects for
// Instantiate and carries out Destroy and scene loads at the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class Engine
    {
        // Seconds of game time that one frame advances.
        public static float step = 1f / 30f;
        public static bool quit;
        static int frameCount;

        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static string sceneToLoad;
        static bool loading;

        // Stand-ins of plug-ins that work per frame (tweens, ads) hook in here.
        internal static event Action tick;

        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        // The root objects of the loaded scene, in the order they were made.
        public static List<GameObject> roots
        {
            get { return objects.FindAll(go => go.transform.parent == null); }
        }

        // Ends every object without its messages and starts time again, for a fresh run.
        public static void Reset()
        {
            foreach (GameObject go in objects) go.destroyed = true;
            objects.Clear();
            toDestroy.Clear();
            routines.Clear();
            sceneToLoad = null;
            quit = false;
            frameCount = 0;
            Time.time = 0;
            Time.deltaTime = 0;
        }

        // Destroys the objects of the scene now loaded, then builds the named one, wakes it and
        // starts it, so that its scripts have had Start before any input reaches them.
        public static void LoadScene(string name)
        {
            foreach (GameObject go in roots) DestroyNow(go);
            loading = true;
            try
            {
                scenes[name]();
            }
            finally
            {
                loading = false;
            }
            foreach (GameObject go in roots)
            {
                if (go.activeInHierarchy) Activated(go);
            }
            RunStarts();
        }

        internal static void RequestScene(string name)
        {
            sceneToLoad = name;
        }

        public static void Frame()
        {
            frameCount++;
            Time.deltaTime = step;
            Time.time += step;
            RunStarts();
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (mb.started && mb.isActiveAndEnabled && !mb.destroyed) Send(mb, "Update");
            }
            RunRoutines();
            if (tick != null)
            {
                foreach (Action each in tick.GetInvocationList()) Guard(each);
            }
            foreach (Object obj in toDestroy.ToArray()) DestroyNow(obj);
            toDestroy.Clear();
            if (sceneToLoad != null)
            {
                string name = sceneToLoad;
                sceneToLoad = null;
                LoadScene(name);
            }
            Input.down = null;
        }

        // OnApplicationPause and OnApplicationFocus, as when the app goes to the background and back.
        public static void Focus(bool hasFocus)
        {
            if (hasFocus)
            {
                Broadcast("OnApplicationPause", false);
                Broadcast("OnApplicationFocus", true);
            }
            else
            {
                Broadcast("OnApplicationFocus", false);
                Broadcast("OnApplicationPause", true);
            }
        }

        internal static void Quit()
        {
            Broadcast("OnApplicationQuit");
            PlayerPrefs.Save();
            quit = true;
        }

        static void Broadcast(string message, params object[] args)
        {
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (mb.awoken) Send(mb, message, args);
            }
        }

        internal static void Created(GameObject go)
        {
            objects.Add(go);
        }

        // Awake for every component that has not had it on an object now active in the hierarchy.
        internal static void Activated(GameObject go)
        {
            if (loading || go.destroyed) return;
            foreach (GameObject each in Walk(go))
            {
                if (!each.activeInHierarchy) continue;
                foreach (Component c in each.components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb == null || mb.awoken) continue;
                    mb.awoken = true;
                    Send(mb, "Awake");
                }
            }
        }

        static void RunStarts()
        {
            bool any = true;
            while (any)
            {
                any = false;
                foreach (MonoBehaviour mb in Behaviours())
                {
                    if (!mb.awoken || mb.started || !mb.isActiveAndEnabled || mb.destroyed) continue;
                    mb.started = true;
                    any = true;
                    Send(mb, "Start");
                }
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> all = new List<MonoBehaviour>();
            foreach (GameObject root in roots)
            {
                foreach (GameObject go in Walk(root))
                {
                    foreach (Component c in go.components)
                    {
                        if (c is MonoBehaviour mb) all.Add(mb);
                    }
                }
            }
            return all;
        }

        static List<GameObject> Walk(GameObject go)
        {
            List<GameObject> all = new List<GameObject> { go };
            foreach (Transform child in go.transform.children.ToArray()) all.AddRange(Walk(child.gameObject));
            return all;
        }

        // Calls the script's own method of that name, if it has one; what it throws is logged.
        static void Send(MonoBehaviour mb, string message, params object[] args)
        {
            string key = mb.GetType().FullName + "." + message;
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                method = mb.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[key] = method;
            }
            if (method == null) return;
            Guard(() => method.Invoke(mb, method.GetParameters().Length == 0 ? null : args));
        }

        internal static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine { owner = owner, routine = routine };
            Resume(co);
            return co;
        }

        // Runs the routine up to its next yield; it goes on no earlier than the next frame.
        static void Resume(Coroutine co)
        {
            bool more = false;
            Guard(() => more = co.routine.MoveNext());
            routines.Remove(co);
            if (!more) return;
            co.waitingOn = co.routine.Current;
            co.frame = frameCount;
            routines.Add(co);
        }

        static void RunRoutines()
        {
            foreach (Coroutine co in routines.ToArray())
            {
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(co);
                    continue;
                }
                if (co.frame == frameCount) continue;
                if (co.waitingOn is WWW www && !www.isDone) continue;
                Resume(co);
            }
        }

        internal static void MarkDestroy(Object obj)
        {
            if (!toDestroy.Contains(obj)) toDestroy.Add(obj);
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component c = (Component)obj;
                if (c is MonoBehaviour cmb && cmb.awoken) Send(cmb, "OnDestroy");
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                return;
            }
            foreach (GameObject each in Walk(go))
            {
                foreach (Component c in each.components)
                {
                    if (c is MonoBehaviour mb && mb.awoken) Send(mb, "OnDestroy");
                    c.destroyed = true;
                }
                each.destroyed = true;
                objects.Remove(each);
            }
            go.transform.SetParent(null);
        }

        // Instantiate: the whole hierarchy with its active flags and every component's fields; a
        // reference into the copied hierarchy points at the copy. Listeners added at run time stay
        // behind, those the scene set are copied.
        internal static T Clone<T>(T original) where T : Object
        {
            GameObject source = original is Component oc ? oc.gameObject : original as GameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            bool wasLoading = loading;
            loading = true;
            GameObject copy;
            try
            {
                copy = CopyObject(source, null, map);
                foreach (KeyValuePair<Object, Object> pair in map)
                {
                    if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
                }
            }
            finally
            {
                loading = wasLoading;
            }
            copy.name = source.name + "(Clone)";
            if (copy.activeInHierarchy) Activated(copy);
            return (T)map[original];
        }

        static GameObject CopyObject(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.active = source.active;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.localEulerAngles = source.transform.localEulerAngles;
            copy.transform.SetParent(parent);
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component made = (Component)Activator.CreateInstance(c.GetType());
                copy.Attach(made);
                map[c] = made;
            }
            foreach (Transform child in source.transform.children) CopyObject(child.gameObject, copy.transform, map);
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type type = from.GetType(); type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    object value = field.GetValue(from);
                    if (value is Object obj && map.ContainsKey(obj)) value = map[obj];
                    if (value is UnityEventBase evt) value = evt.CopyFor(map);
                    field.SetValue(to, value);
                }
            }
        }
    }
}
