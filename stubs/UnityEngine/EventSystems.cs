// A stand-in for the Unity engine (not Unity's code): the UI event system. No pointer is over
// any UI here.
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; set; } = new EventSystem();

        public bool IsPointerOverGameObject() { return false; }
    }
}
