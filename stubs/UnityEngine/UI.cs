// A stand-in for the Unity engine: the UI components and the event system that AutoLocalization uses.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text { get; set; }
        public Font font { get; set; }
    }

    public class Image : Component
    {
        public Sprite sprite { get; set; }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }

    public class BaseEventData
    {
    }

    public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

    public static class ExecuteEvents
    {
        // Calls the functor on each component of the target that is a T; tells whether there was one.
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            bool handled = false;
            // Reaches inactive objects too; Unity skips components that are not active and
            // enabled.
            foreach (Component component in target.Components)
            {
                if (component is T handler)
                {
                    functor(handler, eventData);
                    handled = true;
                }
            }
            return handled;
        }
    }
}
