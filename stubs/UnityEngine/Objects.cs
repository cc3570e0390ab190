// A stand-in for the Unity engine: objects, components and behaviours of a scene.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>The object leaves the scene once t seconds of game time have passed.</summary>
        public static void Destroy(Object obj, float t = 0) => Engine.After(t, () => Engine.objects.Remove(obj as GameObject));
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public AudioSource audio => GetComponent<AudioSource>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Runs the routine up to its first yield.</summary>
        public void StartCoroutine(IEnumerator routine) => routine.MoveNext();

        /// <summary>Calls the method once time seconds of game time have passed.</summary>
        public void Invoke(string methodName, float time) => Engine.After(time, () => Engine.Call(this, methodName));
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>A new object is part of the loaded scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        /// <summary>The component is constructed, then wakes at once.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            Screen.constructing = true;
            T component;
            try { component = new T { gameObject = this }; }
            finally { Screen.constructing = false; }
            components.Add(component);
            Engine.Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.activeSelf && o.tag == tag).ToArray();
    }

    public class Transform : Component { }

    public class Collider : Component { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip, float volumeScale) => System.Console.WriteLine("sound " + clip.name);
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }
}
