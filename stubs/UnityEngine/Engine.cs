// A stand-in for the Unity engine: the host side that builds levels, runs frames and plays input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const int Seed = 1234;

        public record LogLine(float Time, string Text);
        public record GuiItem(string Kind, Rect Rect, string Text);

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static object levelAsked;
        internal static string buttonAsked;
        static readonly List<(string name, Action build)> levels = new List<(string, Action)>();
        static readonly HashSet<string> pressed = new HashSet<string>(), released = new HashSet<string>();
        static HashSet<(Collider, Collider)> pairs = new HashSet<(Collider, Collider)>();
        static GameObject hovered, hoveredLast;
        static bool clickAsked;
        static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

        /// <summary>Debug.Log lines, with the time they were logged.</summary>
        public static readonly List<LogLine> Logs = new List<LogLine>();

        /// <summary>What OnGUI drew in the last frame.</summary>
        public static readonly List<GuiItem> Gui = new List<GuiItem>();

        public static bool QuitAsked { get; internal set; }
        public static int LevelLoads { get; private set; }

        /// <summary>The objects that run now: in the scene and active.</summary>
        public static IEnumerable<GameObject> Objects => objects.Where(o => o.Running).ToList();

        /// <summary>An empty scene at time 0, time scale 1, no input and the fixed seed.</summary>
        public static void Reset()
        {
            objects.Clear();
            destroyQueue.Clear();
            levels.Clear();
            levelAsked = buttonAsked = null;
            pressed.Clear();
            released.Clear();
            Input.held.Clear();
            Input.down.Clear();
            Input.up.Clear();
            Input.axes.Clear();
            pairs.Clear();
            hovered = hoveredLast = null;
            clickAsked = false;
            Logs.Clear();
            Gui.Clear();
            QuitAsked = false;
            LevelLoads = 0;
            Time.time = Time.deltaTime = 0f;
            Time.frameCount = 0;
            Time.timeScale = 1f;
            Random.generator = new System.Random(Seed);
            GUI.skin = new GUISkin();
            Application.loadedLevelName = "";
        }

        /// <summary>Registers a level builder; the order of the calls is the build order.</summary>
        public static void AddLevel(string name, Action build) => levels.Add((name, build));

        /// <summary>A game object kept out of the scene: it never runs and is never found.</summary>
        public static GameObject Prefab(string name) => new GameObject(name) { isPrefab = true };

        /// <summary>Destroys every scene object and builds the level named or numbered.</summary>
        public static void Load(object level)
        {
            var entry = level is int index && index >= 0 && index < levels.Count ? levels[index] : levels.FirstOrDefault(l => l.name == level as string);
            if (entry.build == null) throw new ArgumentException($"Level '{level}' couldn't be loaded because it has not been added to the build settings.");
            foreach (GameObject o in objects) o.destroyed = true;
            objects.Clear();
            pairs.Clear();
            hovered = hoveredLast = null;
            entry.build();
            Application.loadedLevelName = entry.name;
            LevelLoads++;
            foreach (MonoBehaviour behaviour in Behaviours()) Awake(behaviour);
        }

        public static void Press(string key)
        {
            Input.held.Add(key);
            pressed.Add(key);
        }

        public static void Release(string key)
        {
            Input.held.Remove(key);
            released.Add(key);
        }

        public static void SetAxis(string name, float value) => Input.axes[name] = value;

        /// <summary>Puts the mouse over the running object of that name; false if there is none.</summary>
        public static bool Hover(string name)
        {
            hovered = GameObject.Find(name);
            return hovered;
        }

        public static bool Click(string name) => clickAsked = Hover(name);

        /// <summary>Presses the OnGUI button with this text in the next frame.</summary>
        public static void ClickButton(string text) => buttonAsked = text;

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds * 60); i > 0; i--) Frame();
        }

        public static void Frame()
        {
            // Every frame counts 1/60 s scaled by timeScale, unlike Unity, whose deltaTime is the
            // measured length of the last frame.
            Time.deltaTime = Time.timeScale / 60f;
            Time.time += Time.deltaTime;
            Time.frameCount++;
            foreach (GameObject o in Objects)
                foreach (Component c in o.components.ToList())
                {
                    (c as Animation)?.Advance(Time.deltaTime);
                    (c as AudioSource)?.Advance(1f / 60f);
                }

            Input.down.UnionWith(pressed);
            Input.up.UnionWith(released);
            pressed.Clear();
            released.Clear();

            foreach (MonoBehaviour behaviour in Behaviours()) Awake(behaviour);
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }

            Triggers();

            // The hovered object is picked by name, and only OnMouseExit, OnMouseOver and
            // OnMouseDown are sent. Unity finds the object by a ray from the mouse and also sends
            // OnMouseEnter and OnMouseUp.
            if (hoveredLast && hoveredLast != hovered) Send(hoveredLast, "OnMouseExit", null);
            hoveredLast = hovered;
            if (hovered)
            {
                Send(hovered, "OnMouseOver", null);
                if (clickAsked) Send(hovered, "OnMouseDown", null);
            }
            clickAsked = false;

            // Start, Update and OnGUI are the only per-frame messages; Unity also calls
            // FixedUpdate and LateUpdate, which never run here.
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started))
                if (behaviour.gameObject.Running && !behaviour.Gone) Call(behaviour, "Update");

            Gui.Clear();
            // OnGUI runs once per frame, where Unity calls it once per GUI event, several times in
            // a frame.
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started)) Call(behaviour, "OnGUI");
            buttonAsked = null;

            foreach (GameObject o in destroyQueue.OfType<GameObject>().ToList()) Destroy(o);
            destroyQueue.Clear();
            objects.RemoveAll(o => o.destroyed);

            if (levelAsked != null)
            {
                object level = levelAsked;
                levelAsked = null;
                Load(level);
            }
            Input.down.Clear();
            Input.up.Clear();
        }

        static List<MonoBehaviour> Behaviours() => objects.Where(o => o.Running)
            .SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

        static void Awake(MonoBehaviour behaviour)
        {
            if (behaviour.awoken) return;
            behaviour.awoken = true;
            Call(behaviour, "Awake");
        }

        static void Destroy(GameObject o)
        {
            o.destroyed = true;
            foreach (Transform child in o.transform.children.ToList()) Destroy(child.gameObject);
            o.transform.parent?.children.Remove(o.transform);
        }

        /// <summary>Pairs of overlapping colliders, one of them a trigger, get Enter when new and Stay every frame.</summary>
        static void Triggers()
        {
            // Unlike Unity, neither collider of a pair needs a Rigidbody, and OnTriggerExit is
            // never sent when a pair stops overlapping.
            List<Collider> colliders = objects.Where(o => o.Running).SelectMany(o => o.components.OfType<Collider>()).ToList();
            var now = new List<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if ((colliders[i].isTrigger || colliders[j].isTrigger) && colliders[i].Overlaps(colliders[j]))
                        now.Add((colliders[i], colliders[j]));
            foreach (var (a, b) in now.Where(p => !pairs.Contains(p)))
            {
                Send(a.gameObject, "OnTriggerEnter", b);
                Send(b.gameObject, "OnTriggerEnter", a);
            }
            foreach (var (a, b) in now)
            {
                Send(a.gameObject, "OnTriggerStay", b);
                Send(b.gameObject, "OnTriggerStay", a);
            }
            pairs = new HashSet<(Collider, Collider)>(now);
        }

        static void Send(GameObject target, string method, object value)
        {
            foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToList())
                if (target.Running && behaviour.enabled && !behaviour.Gone) Call(behaviour, method, value);
        }

        /// <summary>
        /// Calls the method of that name, of any access. One with no parameters is called without the
        /// value; one whose parameter does not take the value is not called, and an error is logged.
        /// An exception in the script is logged, and the frame goes on. True if a method was found.
        /// </summary>
        internal static bool Call(MonoBehaviour behaviour, string method, object value = null)
        {
            Type type = behaviour.GetType();
            if (!methods.TryGetValue((type, method), out MethodInfo[] found))
            {
                var list = new List<MethodInfo>();
                for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType)
                    list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == method && m.GetParameters().Length <= 1));
                methods[(type, method)] = found = list.ToArray();
            }
            if (found.Length == 0) return false;
            MethodInfo target = found[0];
            ParameterInfo[] parameters = target.GetParameters();
            object[] arguments = Array.Empty<object>();
            if (parameters.Length == 1)
            {
                Type wanted = parameters[0].ParameterType;
                if (value == null && parameters[0].HasDefaultValue) arguments = new[] { parameters[0].DefaultValue };
                else if (value == null ? !wanted.IsValueType : wanted.IsInstanceOfType(value)) arguments = new[] { value };
                else
                {
                    Debug.Log($"Failed to call function {method} of class {type.Name}: the parameter does not take {value?.GetType().Name ?? "null"}");
                    return true;
                }
            }
            try
            {
                target.Invoke(behaviour, arguments);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log($"{e.InnerException.GetType().Name}: {e.InnerException.Message} ({type.Name}.{method})");
            }
            return true;
        }

        /// <summary>Copies the whole hierarchy; references inside it point at the copies. The copy runs at once.</summary>
        internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(source, null, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component component in map.Values.OfType<Component>())
                for (Type t = component.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(component);
                        if (value is Object o && map.TryGetValue(o, out Object mapped)) field.SetValue(component, mapped);
                        else if (value is Object[] array)
                        {
                            Array remapped = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                            for (int i = 0; i < array.Length; i++)
                                remapped.SetValue(array[i] is Object e && map.TryGetValue(e, out Object m) ? m : array[i], i);
                            field.SetValue(component, remapped);
                        }
                    }
            foreach (MonoBehaviour behaviour in map.Values.OfType<MonoBehaviour>().ToList())
                if (behaviour.gameObject.Running) Awake(behaviour);
            return map[original];
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, active = source.active };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.parent = parent;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component component in source.components.Where(c => !(c is Transform)))
            {
                Component clone = component.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (Transform child in source.transform.children.ToList()) Copy(child.gameObject, copy.transform, map);
            return copy;
        }
    }
}
