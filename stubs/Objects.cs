// Stand-in for the Unity engine's objects (UnityEngine.Object, GameObject, Component, MonoBehaviour,
// Transform): not Unity, only what the game's scripts and the host call, written for a headless run.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Copies the object and its components into the scene, under the parent.</summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            // The copy takes the parent's world position with no offset and an identity rotation,
            // since Copy carries over only scale; Unity keeps the original's local position and
            // rotation under the new parent.
            GameObject copy = original.Copy();
            copy.transform.position = parent.position;
            copy.transform.parent = parent;
            Engine.Wake(copy);
            return copy;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = original.Copy();
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Wake(copy);
            return copy;
        }

        public static void Destroy(Object obj)
        {
            // Only a GameObject is removed here; Unity's Destroy also removes a single component
            // when one is passed, while this stub ignores it.
            if (obj is GameObject gameObject)
            {
                Engine.Remove(gameObject);
            }
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            // Inactive objects are searched too, unlike Unity's FindObjectOfType, which skips
            // them.
            foreach (GameObject gameObject in Engine.objects)
            {
                T found = gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        internal bool inScene;

        /// <summary>A new object joins the current scene.</summary>
        public GameObject(string name) : this(name, true)
        {
        }

        GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            this.inScene = inScene;
            if (inScene)
            {
                Engine.objects.Add(this);
            }
        }

        /// <summary>A prefab: an object kept out of the scene, as the engine keeps prefab assets; it gets no messages.</summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, false);
        }

        public bool activeSelf => active;

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)AddComponent(typeof(T));
        }

        Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(required.type) == null)
                {
                    AddComponent(required.type);
                }
            }
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        Component GetComponent(Type type)
        {
            return components.Find(component => type.IsInstanceOfType(component));
        }

        internal GameObject Copy()
        {
            GameObject copy = new GameObject(name + "(Clone)") { tag = tag, active = active };
            copy.transform.localScale = transform.localScale;
            foreach (Component component in components)
            {
                if (!(component is Transform))
                {
                    Component twin = component.Copy();
                    twin.gameObject = copy;
                    copy.components.Add(twin);
                }
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Copy()
        {
            // Fields are copied as they stand, so a reference to another component or object of
            // the original still points at the original; Unity redirects such references to the
            // clone's own parts.
            return (Component)MemberwiseClone();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>Calls the method of this name after the delay in seconds, even on an inactive object.</summary>
        public void Invoke(string methodName, float time)
        {
            Engine.Invoke(this, methodName, time);
        }

        /// <summary>Drops every call that Invoke has pending on this component.</summary>
        public void CancelInvoke()
        {
            Engine.CancelInvoke(this);
        }

        internal override Component Copy()
        {
            MonoBehaviour copy = (MonoBehaviour)base.Copy();
            copy.started = false;
            return copy;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        internal readonly Type type;

        public RequireComponent(Type type)
        {
            this.type = type;
        }
    }

    public enum Space
    {
        Self
    }

    /// <summary>Position, scale and rotation; a child keeps its offset when its parent moves (no scale or rotation is inherited).</summary>
    public class Transform : Component
    {
        Vector3 place;
        Transform above;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            get => place;
            set
            {
                Vector3 shift = value - place;
                place = value;
                foreach (Transform child in children)
                {
                    child.position += shift;
                }
            }
        }

        public Transform parent
        {
            get => above;
            set
            {
                above?.children.Remove(this);
                above = value;
                above?.children.Add(this);
            }
        }

        /// <summary>Turns about the object's own axes, in degrees.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo = Space.Self)
        {
            rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        public void LookAt(Transform target, Vector3 worldUp)
        {
            rotation = Quaternion.LookRotation(target.position - position, worldUp);
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            return rotation * direction;
        }
    }
}
