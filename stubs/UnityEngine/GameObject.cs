// A stand-in for the Unity engine: GameObjects and the components on them, with the engine's Awake and OnDestroy calls.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject : Object
    {
        // Every GameObject that exists, for Resources.FindObjectsOfTypeAll.
        internal static readonly List<GameObject> All = new List<GameObject>();

        internal readonly List<Component> Components = new List<Component>();

        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            All.Add(this);
        }

        /// <summary>
        /// Only sets the flag. Unity also calls OnEnable or OnDisable on the components here.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            Components.Add(component);
            component.SendMessage("Awake");
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in Components)
            {
                if (component is T found)
                    return found;
            }
            return default;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        // Calls the script's own method of that name, public or not, as the engine calls Awake and OnDestroy.
        internal void SendMessage(string methodName)
        {
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null)
                ?.Invoke(this, null);
        }
    }

    public class MonoBehaviour : Component
    {
    }
}
