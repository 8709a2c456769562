// Stand-in for the Unity engine's UnityEngine.Object: a named thing of the scene or an asset.
namespace UnityEngine
{
    public class Object
    {
        public string name;
    }
}
