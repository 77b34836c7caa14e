// Plain stand-in for the Unity engine, written from the game's calls: scene, objects and physics.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destroyed;

    /// <summary>
    /// Only this conversion sees destruction: == null stays false for a destroyed object here,
    /// unlike Unity, whose == treats it as null.
    /// </summary>
    public static implicit operator bool(Object o) => o != null && !o.destroyed;

    /// <summary>
    /// Takes effect at once; Unity destroys at the end of the frame.
    /// </summary>
    public static void Destroy(GameObject gameObject)
    {
        GameObject.all.Remove(gameObject);
        gameObject.destroyed = true;
        gameObject.components.ForEach(c => c.destroyed = true);
    }

    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Component
    {
        // Components are shallow MemberwiseClone copies that get no Awake, unlike Unity, which
        // copies serialized state and calls Awake on the clone.
        GameObject clone = new GameObject(original.gameObject.name + "(Clone)") { tag = original.tag };
        clone.components.AddRange(original.gameObject.components.Skip(1).Select(c => (Component)c.MemberwiseClone()));
        clone.components.ForEach(c => c.gameObject = clone);
        (clone.transform.position, clone.transform.rotation) = (position, rotation);
        return clone.GetComponent<T>();
    }

    public static T FindObjectOfType<T>() where T : Component => FindObjectsOfType<T>().FirstOrDefault();

    internal static T[] FindObjectsOfType<T>() where T : Component =>
        GameObject.all.Select(o => o.GetComponent<T>()).Where(c => c != null).ToArray();
}

public class GameObject : Object
{
    public static readonly List<GameObject> all = new List<GameObject>();
    internal readonly List<Component> components = new List<Component>();
    public string tag = "Untagged";

    public GameObject(string name)
    {
        this.name = name;
        all.Add(this);
        AddComponent<Transform>();
    }

    public Transform transform => (Transform)components[0];

    public static GameObject Find(string name) => all.Find(o => o.name == name);

    /// <summary>
    /// Sends no Awake, unlike Unity's AddComponent, which is why Host sends Awake and Start itself.
    /// </summary>
    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SendMessage(string methodName, object value = null)
    {
        foreach (Component component in components.ToArray())
            component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(component, value == null ? null : new[] { value });
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine) => routine.MoveNext(); // Up to its first yield
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;
    public Transform parent;
    public Quaternion localRotation { get => rotation; set => rotation = value; }
    public Vector3 forward => rotation * Vector3.forward;
    public Vector3 up => rotation * Vector3.up;
}

public enum ForceMode { Impulse }

public class Rigidbody : Component
{
    public Vector3 velocity;
    public float mass = 1;
    public void AddForce(Vector3 force, ForceMode mode) => velocity += force / mass;
}

public class Collider : Component { }

public class CharacterController : Collider { }

public static class Physics
{
    public static void IgnoreLayerCollision(int layer1, int layer2) { } // No layers here

    // Moves the bodies, then tells each of the Colliders within one unit.
    public static void Simulate(float step)
    {
        foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
        {
            body.transform.position += body.velocity * step;
            foreach (Collider other in Object.FindObjectsOfType<Collider>())
                if (other && other.transform != body.transform && (other.transform.position - body.transform.position).magnitude <= 1)
                    body.gameObject.SendMessage("OnTriggerEnter", other);
        }
    }
}
