// A stand-in for the Unity engine (not Unity's code): the scripts import UnityEngine.SceneManagement
// but use nothing from it; this internal marker only makes the namespace exist.
namespace UnityEngine.SceneManagement
{
    static class namespaceMarker
    {
    }
}
