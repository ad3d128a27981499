// Stand-in for the Unity engine, which can't be had here: only the members that the scripts in src/
// and the example host call, written from those callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        internal static List<GameObject> all = new List<GameObject>();
        static List<GameObject> destroyed = new List<GameObject>();

        public static T Instantiate<T>(T original) where T : Object
        {
            Dictionary<Object, Object> clones = new Dictionary<Object, Object>();
            // Only a GameObject can be passed here, unlike Unity, whose Instantiate also takes a
            // component and returns its copy.
            GameObject clone = ((GameObject)(Object)original).Clone(null, clones);
            foreach (Component component in clones.Values.OfType<Component>())
            {
                for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (field.GetValue(component) is Object value && clones.TryGetValue(value, out Object copy))
                        {
                            field.SetValue(component, copy);
                        }
                    }
                }
            }
            clone.Wake();
            return (T)(Object)clone;
        }

        public static void Destroy(Object obj)
        {
            // Only a GameObject can be passed here, unlike Unity, whose Destroy also removes a
            // single component.
            destroyed.Add((GameObject)obj);
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            return all.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
        }

        internal static void DestroyPending()
        {
            foreach (GameObject obj in destroyed)
            {
                obj.transform.parent?.children.Remove(obj.transform);
                obj.Remove();
            }
            destroyed.Clear();
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            all.Add(this);
        }

        public Transform transform { get; }

        public GameObject gameObject => this;

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            Wake();
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Wake();
            return component;
        }

        // Awake runs once, when the component is first active in the hierarchy.
        internal void Wake()
        {
            if (!activeInHierarchy)
            {
                return;
            }
            foreach (Component component in components.Where(c => !c.awoken).ToList())
            {
                component.awoken = true;
                component.Send("Awake");
            }
            foreach (Transform child in transform)
            {
                child.gameObject.Wake();
            }
        }

        internal GameObject Clone(Transform parent, Dictionary<Object, Object> clones)
        {
            GameObject copy = new GameObject(name) { activeSelf = activeSelf };
            copy.transform.SetParent(parent, false);
            clones[this] = copy;
            clones[transform] = copy.transform;
            foreach (Component component in components)
            {
                Component clone = component.Copy();
                clone.gameObject = copy;
                clone.awoken = clone.started = false;
                copy.components.Add(clone);
                clones[component] = clone;
            }
            foreach (Transform child in transform)
            {
                child.gameObject.Clone(copy.transform, clones);
            }
            return copy;
        }

        internal void Remove()
        {
            all.Remove(this);
            foreach (Transform child in transform)
            {
                child.gameObject.Remove();
            }
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Copy()
        {
            return (Component)MemberwiseClone();
        }

        // Unity finds Awake, Start and Update by name, private or not.
        internal void Send(string message)
        {
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// One frame, called by the host: Start once, Update on active objects, then the pending Destroys.
        /// </summary>
        public static void RunFrame()
        {
            foreach (Component component in Active().Where(c => !c.started))
            {
                component.started = true;
                component.Send("Start");
            }
            foreach (Component component in Active())
            {
                component.Send("Update");
            }
            DestroyPending();
            Input.mouseX = 0;
            Input.touches = new Touch[0];
        }

        static List<Component> Active()
        {
            return all.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToList();
        }
    }

    public class Canvas : Behaviour
    {
    }

    public class Transform : Component, IEnumerable
    {
        internal List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public Vector3 eulerAngles { get; private set; }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
            gameObject.Wake();
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }

        // Euler angles add up, which is exact for turns about one axis, the only kind the scripts make.
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            eulerAngles = new Vector3(Wrap(eulerAngles.x + xAngle), Wrap(eulerAngles.y + yAngle), Wrap(eulerAngles.z + zAngle));
        }

        public void Rotate(Vector3 axis, float angle)
        {
            Rotate(axis.x * angle, axis.y * angle, axis.z * angle);
        }

        static float Wrap(float angle)
        {
            return (angle % 360 + 360) % 360;
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; }
    }

    public static class Resources
    {
        // Reads the text assets of the Resources folder beside the program.
        public static Object Load(string path, Type systemTypeInstance)
        {
            // The type argument is ignored and only a .json file in a Resources folder beside the
            // program is read, always as a TextAsset, unlike Unity, which loads built-in Resources
            // assets of the asked type.
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) : null;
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
            Console.Error.WriteLine("Error: " + message);
        }
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            // Raises quitting and nothing else, so the program keeps running, unlike a Unity
            // player, which shuts down.
            quitting?.Invoke();
        }
    }

    /// <summary>
    /// The host sets the mouse axis and the touches for the next frame; the frame clears them.
    /// </summary>
    public static class Input
    {
        public static float mouseX;

        public static Touch[] touches = new Touch[0];

        public static int touchCount => touches.Length;

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static float GetAxis(string axisName)
        {
            // Only "Mouse X" is known and any other name gives 0, unlike Unity, which reads the
            // axes set up in its input settings.
            return axisName == "Mouse X" ? mouseX : 0;
        }
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 deltaPosition;
    }

    public enum TouchPhase
    {
        Moved
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 up => new Vector3(0, 1, 0);
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class RawImage : Behaviour
    {
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class PointerEventData
    {
    }
}
