// Stand-in for the Unity engine: a game object keeps its components, its place in the hierarchy and its active state.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isPrefab;
        private bool isActiveSelf = true;
        private readonly Transform ownTransform;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            ownTransform = new Transform();
            Attach(ownTransform);
            Engine.objects.Add(this);
        }

        public int layer { get; set; }

        public Transform transform
        {
            get { return ownTransform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return isActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get { return isActiveSelf && (ownTransform.parent == null || ownTransform.parent.gameObject.activeInHierarchy); }
        }

        public bool active
        {
            get { return activeInHierarchy; }
            set { SetActive(value); }
        }

        internal bool InScene
        {
            get { return !isDestroyed && !isPrefab && (ownTransform.parent == null || ownTransform.parent.gameObject.InScene); }
        }

        public void SetActive(bool value)
        {
            if (isActiveSelf == value)
            {
                return;
            }
            bool before = activeInHierarchy;
            isActiveSelf = value;
            if (before != activeInHierarchy)
            {
                Engine.ActiveChanged(this, !before);
            }
        }

        public void SetActiveRecursively(bool state)
        {
            foreach (Transform child in ownTransform.children.ToArray())
            {
                child.gameObject.SetActiveRecursively(state);
            }
            SetActive(state);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(string className)
        {
            return AddComponent(Engine.FindType(className));
        }

        internal Component AddComponent(Type type)
        {
            // Only the requested type is made, whereas Unity's AddComponent also adds any
            // component that a RequireComponent attribute on that type asks for.
            Component component = (Component)Activator.CreateInstance(type, true);
            Attach(component);
            Engine.Added(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.owner = this;
            components.Add(component);
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }
    }
}
