// Stand-in for the Unity engine, which is not rebuilt: only the members that the scripts in src/
// and the host in example/ call. The scene is a list of GameObjects whose scripts get their
// messages by name; the Android Java side is not there, so each Java call only prints itself.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public class Object
    {
        protected static readonly List<GameObject> scene = new List<GameObject>();

        public static Object FindObjectOfType(Type type)
        {
            return FindObjectsOfType(type).FirstOrDefault();
        }

        /// <summary>
        /// The GameObjects in the scene and their scripts that are of the type.
        /// </summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            return scene.SelectMany(o => o.scripts.Prepend<Object>(o)).Where(type.IsInstanceOfType).ToArray();
        }

        /// <summary>
        /// No scene is ever unloaded here, so every object already lives on.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static void Destroy(Object target)
        {
            scene.Remove(target as GameObject);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        public string name;

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
        }

        public static GameObject Find(string name)
        {
            return scene.FirstOrDefault(o => o.name == name);
        }

        public Component AddComponent(Type type)
        {
            MonoBehaviour script = (MonoBehaviour)Activator.CreateInstance(type);
            script.gameObject = this;
            scripts.Add(script);
            Invoke(script, "Awake", null);
            return script;
        }

        /// <summary>
        /// Calls the method of that name on each script, the value converted to its parameter's type.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (scene.Contains(this))
            {
                scripts.ForEach(script => Invoke(script, methodName, value));
            }
        }

        private static void Invoke(MonoBehaviour script, string methodName, object value)
        {
            MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                ParameterInfo[] parameters = method.GetParameters();
                method.Invoke(script, parameters.Length == 0 ? null : new[] { Convert.ChangeType(value, parameters[0].ParameterType) });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component
    {
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
        }
    }

    public static class AndroidJNI
    {
        public static int AttachCurrentThread()
        {
            Console.WriteLine("[java] AndroidJNI.AttachCurrentThread()");
            return 0;
        }
    }

    public class AndroidJavaObject
    {
        protected readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine("[java] " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
        }

        public override string ToString()
        {
            return className;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public T GetStatic<T>(string fieldName)
        {
            return (T)(object)new AndroidJavaObject(className + "." + fieldName);
        }
    }

    public static class Social
    {
        public static ISocialPlatform Active { get; set; }

        public static ILocalUser localUser
        {
            get { return Active.localUser; }
        }

        public static void ShowAchievementsUI()
        {
            Active.ShowAchievementsUI();
        }

        public static void ShowLeaderboardUI()
        {
            Active.ShowLeaderboardUI();
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }

    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}
