// Stand-in for the Unity engine's scene objects, which are not on this machine: only what the
// game's scripts and the example player call. The running scene is GameObject.scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        // Copies the GameObject with copies of its components; the copy joins the scene.
        public static Object Instantiate(Object original)
        {
            GameObject from = (GameObject)original, copy = new GameObject(from.name + "(Clone)");
            copy.components = from.components.Select(c => (Component)c.MemberwiseClone()).ToList();
            copy.components.ForEach(c => c.gameObject = copy);
            copy.transform = copy.GetComponent<Transform>();
            return copy;
        }

        /// <summary>
        /// Removes the object at once, unlike Unity, which destroys it only after the current
        /// Update loop.
        /// </summary>
        public static void Destroy(Object obj) => GameObject.scene.Remove((GameObject)obj);

        public static T[] FindObjectsOfType<T>() where T : Object =>
            GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
    }

    public class GameObject : Object
    {
        public static List<GameObject> scene = new List<GameObject>();

        public List<Component> components = new List<Component>();
        public Transform transform;
        public bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>() =>
            scene.Where(g => g.activeInHierarchy && g.isUnder(this)).SelectMany(g => g.components.OfType<T>()).ToArray();

        bool isUnder(GameObject root) => this == root || (transform.parent != null && transform.parent.gameObject.isUnder(root));

        /// <summary>
        /// A method no component has is silently skipped, unlike Unity, whose default SendMessage
        /// logs an error when no receiver is found.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
            {
                MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                ParameterInfo[] p = m?.GetParameters();
                m?.Invoke(c, p.Length == 0 ? null : new[] { value == null ? null : Convert.ChangeType(value, p[0].ParameterType) });
            }
        }

        public static GameObject Find(string name) => scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent;
    }
}
