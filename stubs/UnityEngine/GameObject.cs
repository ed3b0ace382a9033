// Stands in for the Unity engine: GameObject, its components and the scripting base classes that the
// scripts use. Not Unity itself; only what the scripts call and what the host needs to build a scene.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        /// <summary>
        /// A new object is a root of the current scene until it is given a parent.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            SceneManager.roots.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;

        /// <summary>
        /// Active itself and under active parents, as a shown object is.
        /// </summary>
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// The first component of this object that is a T, or null.
        /// </summary>
        public T GetComponent<T>() where T : class
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public int childCount => children.Count;

        /// <summary>
        /// The index-th child, in the order the children were parented.
        /// </summary>
        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent)
        {
            if (parent == null)
            {
                SceneManager.roots.Remove(gameObject);
            }
            else
            {
                parent.children.Remove(this);
            }
            parent = newParent;
            if (parent == null)
            {
                SceneManager.roots.Add(gameObject);
            }
            else
            {
                parent.children.Add(this);
            }
        }
    }

    public class SpriteRenderer : Component
    {
    }

    public class ScriptableObject
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string menuName;
        public string fileName;
    }

    /// <summary>
    /// A script on a GameObject. The player loop calls its Start once before its first frame, its
    /// Update every frame, and the methods that InvokeRepeating names when they fall due.
    /// </summary>
    public class MonoBehaviour : Component
    {
        internal bool started;
        internal Action update;
        internal readonly List<Repeating> repeating = new List<Repeating>();

        internal sealed class Repeating
        {
            public Action call;
            public double due;
            public float rate;
        }

        /// <summary>
        /// Calls the named method of this script after time seconds, then every repeatRate seconds.
        /// </summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            repeating.Add(new Repeating { call = Method(methodName), due = PlayerLoop.time + time, rate = repeatRate });
        }

        internal Action Method(string methodName)
        {
            var method = GetType().GetMethod(methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, Type.EmptyTypes);
            return method == null ? null : (Action)method.CreateDelegate(typeof(Action), this);
        }
    }
}
