// Stand-in for the Unity engine's GameObject. Every object here is a UI object, so its transform
// is a RectTransform. Showing it wakes and enables its behaviours; hiding it stops their coroutines.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<RectTransform>();
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            if (activeSelf == value)
            {
                return;
            }
            activeSelf = value;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                if (value)
                {
                    behaviour.Enable();
                }
                else
                {
                    behaviour.StopAllCoroutines();
                }
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (activeSelf)
            {
                (component as MonoBehaviour)?.Enable();
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }
}
