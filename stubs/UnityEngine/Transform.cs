// Stand-in for the Unity engine's Transform: place, scale and children of a GameObject.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        private readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Vector3 localScale = Vector3.one;

        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform parent)
        {
            parent.children.Add(this);
        }

        /// <summary>
        /// Finds a descendant by a path of names such as "a/b", inactive ones included.
        /// </summary>
        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string name in path.Split('/'))
            {
                found = found?.children.Find(child => child.gameObject.name == name);
            }
            return found;
        }
    }
}
