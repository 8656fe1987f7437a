// A stand-in for the Unity engine: the objects and attributes that AutoLocalization uses, as plain C#.
using System;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        // The engine lets a script test an object as a bool: false where there is none.
        public static implicit operator bool(Object exists)
        {
            // A destroyed object still tests true here, unlike Unity, where it tests false.
            return exists != null;
        }

        // Takes the component off its GameObject and calls its OnDestroy, as the engine does.
        public static void Destroy(Object obj)
        {
            if (obj is Component component)
            {
                component.gameObject.Components.Remove(component);
                component.SendMessage("OnDestroy");
            }
        }
    }

    public class ScriptableObject : Object
    {
    }

    public class Font : Object
    {
    }

    public class Sprite : Object
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeFieldAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponentAttribute : Attribute
    {
        public RequireComponentAttribute(Type requiredComponent)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class FormerlySerializedAsAttribute : Attribute
    {
    }
}
