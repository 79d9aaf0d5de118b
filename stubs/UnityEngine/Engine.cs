// Stand-in for the Unity engine's player loop, driven by the start: it loads a scene that the start builds, fills the
// references a scene file would have set, and calls Awake, OnEnable, Start, Update, LateUpdate, OnDisable and OnDestroy
// in Unity's order. An exception in a game method is logged and the frame goes on, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        private static int suspended;

        // The scene that Application.LoadLevel asked for, taken by the start after the frame.
        public static string levelToLoad;

        public static bool quitRequested;

        // Destroys the current scene, lets the start build the next one, fills the references that the
        // scene would have set, then wakes every active object.
        public static void LoadScene(Action build)
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (IsRunning(behaviour))
                {
                    Call(behaviour, "OnDisable");
                }
                if (behaviour.awoken)
                {
                    Call(behaviour, "OnDestroy");
                }
            }
            // Prefabs made with MakePrefab sit in this list too and are marked destroyed along
            // with the scene, whereas Unity's prefab assets outlive a scene load.
            foreach (GameObject gameObject in objects)
            {
                gameObject.isDestroyed = true;
                gameObject.components.ForEach(c => c.isDestroyed = true);
            }
            objects.Clear();
            levelToLoad = null;
            suspended++;
            try
            {
                build();
            }
            finally
            {
                suspended--;
            }
            FillReferences(objects.ToList());
            foreach (GameObject gameObject in objects.ToList())
            {
                if (gameObject.InScene && gameObject.activeInHierarchy)
                {
                    gameObject.components.OfType<Behaviour>().ToList().ForEach(Wake);
                }
            }
        }

        // Keeps an object and its children out of the scene, as a prefab that NGUITools.AddChild can copy.
        public static void MakePrefab(GameObject prefab)
        {
            prefab.isPrefab = true;
        }

        /// <summary>
        /// A frame sends only Start, Update and LateUpdate; FixedUpdate and OnGUI, which Unity's
        /// loop also calls, never run here.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.Advance(deltaTime);
            Input.BeginFrame();
            List<MonoBehaviour> live = Behaviours();
            foreach (MonoBehaviour behaviour in live)
            {
                if (IsRunning(behaviour) && !behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in live)
            {
                if (IsRunning(behaviour) && behaviour.started)
                {
                    Call(behaviour, "Update");
                }
            }
            foreach (MonoBehaviour behaviour in live)
            {
                if (IsRunning(behaviour) && behaviour.started)
                {
                    Call(behaviour, "LateUpdate");
                }
            }
            Input.EndFrame();
        }

        // The scene's components of a type, in the order they were made (active or not).
        public static List<T> FindAll<T>()
        {
            return objects.Where(o => o.InScene).SelectMany(o => o.components).OfType<T>().ToList();
        }

        public static Type FindType(string name)
        {
            // The assemblies loaded beside the engine's own: a host may have loaded the game more than once.
            return AssemblyLoadContext.GetLoadContext(typeof(Engine).Assembly).Assemblies.Select(a => a.GetType(name)).FirstOrDefault(t => t != null);
        }

        // Calls a method by name the way Unity and NGUI do (private ones too), logging what it throws.
        public static object Call(object target, string name, params object[] args)
        {
            MethodInfo method = FindMethod(target.GetType(), name, args.Length);
            if (method == null)
            {
                return null;
            }
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + "\n" + e.InnerException.StackTrace);
                return null;
            }
        }

        internal static void Added(Component component)
        {
            if (suspended == 0 && component is Behaviour behaviour && component.gameObject.InScene && component.gameObject.activeInHierarchy)
            {
                Wake(behaviour);
            }
        }

        internal static void ActiveChanged(GameObject gameObject, bool nowActive)
        {
            if (suspended > 0 || !gameObject.InScene)
            {
                return;
            }
            foreach (Behaviour behaviour in gameObject.components.OfType<Behaviour>().ToList())
            {
                if (nowActive)
                {
                    Wake(behaviour);
                }
                else if (behaviour.enabled && behaviour is MonoBehaviour mono && mono.awoken)
                {
                    Call(behaviour, "OnDisable");
                }
            }
            foreach (Transform child in gameObject.transform.children.ToList())
            {
                if (child.gameObject.activeSelf)
                {
                    ActiveChanged(child.gameObject, nowActive);
                }
            }
        }

        internal static void EnabledChanged(Behaviour behaviour)
        {
            if (suspended == 0 && behaviour is MonoBehaviour mono && mono.awoken && behaviour.gameObject.InScene && behaviour.gameObject.activeInHierarchy)
            {
                Call(behaviour, behaviour.enabled ? "OnEnable" : "OnDisable");
            }
        }

        // Copies a prefab or scene object with its children and components; references inside the copied tree
        // point at the copies. The copy wakes once it hangs under its parent.
        internal static GameObject Clone(GameObject original, Transform parent)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            suspended++;
            GameObject copy;
            try
            {
                copy = CloneTree(original, copies);
                copy.transform.parent = parent;
                foreach (Component component in copies.Values.OfType<Component>())
                {
                    Remap(component, copies);
                }
            }
            finally
            {
                suspended--;
            }
            if (copy.InScene && copy.activeInHierarchy)
            {
                ActiveChanged(copy, true);
            }
            return copy;
        }

        private static GameObject CloneTree(GameObject original, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(original.name);
            copy.layer = original.layer;
            copy.SetActive(original.activeSelf);
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component component in original.components.Where(c => !(c is Transform)))
            {
                Component clone = (Component)component.ShallowCopy();
                if (clone is MonoBehaviour mono)
                {
                    mono.awoken = false;
                    mono.started = false;
                }
                copy.Attach(clone);
                copies[component] = clone;
            }
            foreach (Transform child in original.transform.children)
            {
                CloneTree(child.gameObject, copies).transform.parent = copy.transform;
            }
            return copy;
        }

        private static void Remap(Component component, Dictionary<Object, Object> copies)
        {
            for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.DeclaringType.Assembly == typeof(Engine).Assembly && !field.IsPublic)
                    {
                        continue;
                    }
                    field.SetValue(component, RemapValue(field.GetValue(component), copies));
                }
            }
        }

        /// <summary>
        /// Only engine objects, arrays and List&lt;T&gt; values are remapped; any other value, such
        /// as an instance of a serializable class, comes back as it was, with no engine references
        /// inside it remapped, whereas Unity's Instantiate gives the copy its own instance whose
        /// references point into the copied tree.
        /// </summary>
        private static object RemapValue(object value, Dictionary<Object, Object> copies)
        {
            if (value is Object engineObject)
            {
                return copies.TryGetValue(engineObject, out Object copy) ? copy : value;
            }
            if (value is Array array)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(RemapValue(copy.GetValue(i), copies), i);
                }
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(RemapValue(item, copies));
                }
                return copy;
            }
            return value;
        }

        // A scene file sets every serialized field: engine and NGUI objects become children of the object that names
        // them, references to the game's own scripts point at the scene's (or prefab's) instance, arrays, lists and
        // strings start empty, serializable classes are made with their defaults.
        private static void FillReferences(List<GameObject> roots)
        {
            Queue<Component> queue = new Queue<Component>(roots.SelectMany(o => o.components));
            while (queue.Count > 0)
            {
                Component component = queue.Dequeue();
                for (Type type = component.GetType(); type.Assembly != typeof(Engine).Assembly; type = type.BaseType)
                {
                    // Only public fields are filled; a private field that Unity serializes through
                    // SerializeField stays as the constructor left it, though Unity's scene
                    // loading sets it too.
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(component);
                        if (field.IsInitOnly || field.IsDefined(typeof(NonSerializedAttribute)) || (value != null && !(value is Object o && o == null)))
                        {
                            continue;
                        }
                        object filled = FillValue(component, field, queue);
                        if (filled != null)
                        {
                            field.SetValue(component, filled);
                        }
                    }
                }
            }
        }

        private static object FillValue(Component owner, FieldInfo field, Queue<Component> queue)
        {
            Type type = field.FieldType;
            if (type == typeof(string))
            {
                return string.Empty;
            }
            if (type.IsArray)
            {
                return Array.CreateInstance(type.GetElementType(), 0);
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return Activator.CreateInstance(type);
            }
            if (!typeof(Object).IsAssignableFrom(type))
            {
                bool serializable = type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly == owner.GetType().Assembly;
                return serializable && type.IsClass && type.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(type) : null;
            }
            if (type.IsAbstract)
            {
                return null;
            }
            if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
            {
                return Activator.CreateInstance(type, true);
            }
            if (type.Assembly != typeof(Engine).Assembly)
            {
                GameObject world = PrefabRoot(owner.gameObject);
                return objects.Where(o => PrefabRoot(o) == world).SelectMany(o => o.components).FirstOrDefault(c => type.IsInstanceOfType(c));
            }
            GameObject child = new GameObject(field.Name);
            child.transform.parent = owner.transform;
            if (type == typeof(GameObject))
            {
                return child;
            }
            if (type == typeof(Transform))
            {
                return child.transform;
            }
            Component added = child.AddComponent(type);
            queue.Enqueue(added);
            return added;
        }

        private static GameObject PrefabRoot(GameObject gameObject)
        {
            for (Transform t = gameObject.transform; t != null; t = t.parent)
            {
                if (t.gameObject.isPrefab)
                {
                    return t.gameObject;
                }
            }
            return null;
        }

        private static void Wake(Behaviour behaviour)
        {
            MonoBehaviour mono = behaviour as MonoBehaviour;
            if (mono == null || behaviour.isDestroyed)
            {
                return;
            }
            if (!mono.awoken)
            {
                mono.awoken = true;
                Call(behaviour, "Awake");
            }
            if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
            {
                Call(behaviour, "OnEnable");
            }
        }

        private static bool IsRunning(MonoBehaviour behaviour)
        {
            return !behaviour.isDestroyed && behaviour.awoken && behaviour.enabled && behaviour.gameObject.InScene && behaviour.gameObject.activeInHierarchy;
        }

        private static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(o => o.InScene).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        }

        private static MethodInfo FindMethod(Type type, string name, int argumentCount)
        {
            if (!methods.TryGetValue((type, name, argumentCount), out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argumentCount);
                }
                methods[(type, name, argumentCount)] = method;
            }
            return method;
        }
    }
}
