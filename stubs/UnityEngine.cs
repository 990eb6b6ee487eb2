// Stand-in for the Unity engine, which is not here: only the members the game's scripts and the example call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private bool Destroyed;

        /// <summary>
        /// As in Unity, a destroyed object (and each component of a destroyed GameObject) compares
        /// equal to null.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Marks the object at once, whereas Unity's Destroy waits until after the current
            // frame's update; so here an object compares equal to null right after the call.
            obj.Destroyed = true;
            if (obj is GameObject gameObject)
            {
                foreach (Component component in gameObject.Components)
                {
                    component.Destroyed = true;
                }
            }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aIsNull = (object)a == null || a.Destroyed;
            bool bIsNull = (object)b == null || b.Destroyed;
            return aIsNull || bIsNull ? aIsNull && bIsNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class GameObject : Object
    {
        public string name;
        internal readonly List<Component> Components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            Components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in Components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }

        public void SendMessage(string methodName)
        {
            Send(methodName, new object[0]);
        }

        /// <summary>
        /// Calls the overload whose one parameter fits the value, as a Button's OnClick with an
        /// argument does.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            Send(methodName, new object[] { value });
        }

        /// <summary>
        /// A method name that no component has is passed over in silence, whereas Unity's
        /// SendMessage with its default options logs an error that no receiver was found.
        /// </summary>
        private void Send(string methodName, object[] arguments)
        {
            foreach (Component component in Components.ToArray())
            {
                foreach (MethodInfo method in component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    ParameterInfo[] parameters = method.GetParameters();
                    if (method.Name != methodName || parameters.Length != arguments.Length ||
                        (arguments.Length == 1 && !parameters[0].ParameterType.IsInstanceOfType(arguments[0])))
                    {
                        continue;
                    }
                    try
                    {
                        method.Invoke(component, arguments);
                    }
                    catch (TargetInvocationException e)
                    {
                        // Unity logs an exception thrown by a script and goes on with the game.
                        Debug.LogError(e.InnerException.GetType().FullName + ": " + e.InnerException.Message);
                    }
                    break;
                }
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Random
    {
        private static readonly System.Random Generator = new System.Random();

        /// <summary>
        /// max is exclusive.
        /// </summary>
        public static int Range(int min, int max)
        {
            return Generator.Next(min, max);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        private static int ActiveIndex;

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = ActiveIndex };
        }

        /// <summary>
        /// Only records the index: the example builds that scene's objects.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            ActiveIndex = sceneBuildIndex;
        }
    }
}
