// A stand-in for the Unity engine, not the engine: only the members that the game's scripts call and
// the few that the console host needs. In place of the renderer and the speakers it writes a line to
// the console.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString()
        {
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity = new Quaternion();
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// The maximum is excluded, as in Unity's int overload.
        /// </summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            return random.Next(minInclusive, maxExclusive);
        }
    }

    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = new GameObject(original.name + "(Clone)");
            clone.transform.position = position;
            Console.WriteLine(clone.name + " appears at " + position);
            return clone;
        }
    }

    public class GameObject : Object
    {
        public Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            SceneManager.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
            Console.WriteLine(name + (value ? " shown" : " hidden"));
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            component.Call("Awake");
            return component;
        }

        /// <summary>
        /// Calls the method of that name, private or not, on each component that has it.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToArray())
            {
                component.Call(methodName);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        internal void Call(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, null);
        }
    }

    public class Transform
    {
        public Vector3 position;
    }

    public class AudioSource : Component
    {
        public void Play()
        {
            Console.WriteLine(gameObject.name + " plays");
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Set by the host in place of the build settings: builds the scene at a build index.
        /// </summary>
        public static Action<int> buildScene;
        internal static readonly List<GameObject> objects = new List<GameObject>();

        public static void LoadScene(int sceneBuildIndex)
        {
            objects.Clear();
            buildScene(sceneBuildIndex);
        }

        /// <summary>
        /// Runs one frame: Start once for each behaviour of the loaded scene not yet started, then
        /// Update for each behaviour on an active object.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            foreach (GameObject gameObject in objects.ToArray())
            {
                foreach (Component component in gameObject.components)
                {
                    if (component is MonoBehaviour behaviour && !behaviour.started)
                    {
                        behaviour.started = true;
                        behaviour.Call("Start");
                    }
                }
            }
            foreach (GameObject gameObject in objects.ToArray())
            {
                if (gameObject.activeSelf)
                {
                    gameObject.SendMessage("Update");
                }
            }
        }
    }
}
