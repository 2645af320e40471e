// Stand-in for the Unity engine's EventSystems.EventSystem (plain own code, not the engine): nothing is ever
// selected unless the host sets it.
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current;
        public GameObject currentSelectedGameObject { get; set; }

        void Awake() { current = this; }
    }
}
