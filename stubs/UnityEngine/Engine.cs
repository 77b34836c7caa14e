// Plain stand-in for the Unity engine, written from the game's calls; sound and GUI only print.
using System;
using System.Collections.Generic;
using System.Linq;
using Numerics = System.Numerics;

namespace UnityEngine;

public static class Time
{
    public static float fixedDeltaTime = 0.02f;
    /// <summary>
    /// Fixed at fixedDeltaTime here, so Update and FixedUpdate both advance 0.02 s; Unity's
    /// deltaTime is the measured frame time.
    /// </summary>
    public static float deltaTime => fixedDeltaTime;
    public static int frameCount;
}

public static class Screen { public static int width = 800, height = 600; }

public static class Cursor { public static bool visible = true; }

public static class Input
{
    static float horizontal, vertical;
    static string[] held = { }, heldBefore = { };

    public static Vector3 mousePosition { get; private set; }

    // Set by the host each frame; "Mouse1" is the right mouse button.
    public static void SetFrame(float h, float v, Vector3 mouse, params string[] buttons) =>
        (horizontal, vertical, mousePosition, heldBefore, held) = (h, v, mouse, held, buttons);

    /// <summary>
    /// Any name but "Horizontal" gives the vertical value, unsmoothed, unlike Unity, which smooths
    /// keyboard axes and throws for an axis that is not set up.
    /// </summary>
    public static float GetAxis(string axisName) => axisName == "Horizontal" ? horizontal : vertical;
    public static bool GetButton(string buttonName) => held.Contains(buttonName);
    public static bool GetButtonDown(string buttonName) => GetButton(buttonName) && !heldBefore.Contains(buttonName);
    public static bool GetButtonUp(string buttonName) => !GetButton(buttonName) && heldBefore.Contains(buttonName);
    public static bool GetMouseButton(int button) => GetButton("Mouse" + button);
}

public class Camera : Component
{
    /// <summary>
    /// The first Camera found, whatever its tag; Unity's main needs the MainCamera tag.
    /// </summary>
    public static Camera main => FindObjectOfType<Camera>();

    // Straight down, one unit a pixel off the centre.
    public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position +
        new Vector3(position.x - Screen.width / 2f, 0, position.y - Screen.height / 2f), -Vector3.up);
}

public struct Ray
{
    public Vector3 origin, direction;
    public Ray(Vector3 origin, Vector3 direction) => (this.origin, this.direction) = (origin, direction.normalized);
    public Vector3 GetPoint(float distance) => origin + direction * distance;
}

public struct Plane
{
    Vector3 normal, point;
    public Plane(Vector3 inNormal, Vector3 inPoint) => (normal, point) = (inNormal, inPoint);

    public bool Raycast(Ray ray, out float enter)
    {
        float along = Numerics.Vector3.Dot(ray.direction.N, normal.N);
        enter = along == 0 ? 0 : Numerics.Vector3.Dot((point - ray.origin).N, normal.N) / along;
        return enter > 0;
    }
}

public class SerializeField : Attribute { }

public class HideInInspector : Attribute { }

public class Animator : Component
{
    readonly Dictionary<string, float> floats = new Dictionary<string, float>();
    public void SetFloat(string name, float value) => floats[name] = value;
    public float GetFloat(string name) => floats.GetValueOrDefault(name);
}

public class AudioClip : Object { }

public class AudioSource : Component
{
    public void PlayOneShot(AudioClip clip, float volumeScale) => Console.WriteLine($"PlayOneShot {clip.name} {volumeScale}");
}

public class Texture : Object { public int width, height; }

public static class GUI
{
    public static void Label(Rect position, Texture image) => Console.WriteLine($"GUI.Label {position} {image.name}");
    public static void Box(Rect position, string text) => Console.WriteLine($"GUI.Box {position} \"{text}\"");
    public static void DrawTexture(Rect position, Texture image) => Console.WriteLine($"GUI.DrawTexture {position} {image.name}");
}

public class Mesh : Object
{
    public Vector3[] vertices = { }, normals = { };
    public int[] triangles = { };
    public Vector2[] uv = { };

    public void Clear() => (vertices, normals, triangles, uv) = (new Vector3[0], new Vector3[0], new int[0], new Vector2[0]);
    public void Optimize() { } // Nothing is drawn here

    public void RecalculateNormals()
    {
        normals = new Vector3[vertices.Length];
        for (int i = 0; i < triangles.Length; i += 3)
        {
            Vector3 a = vertices[triangles[i]];
            Vector3 face = new Vector3(Numerics.Vector3.Cross((vertices[triangles[i + 1]] - a).N, (vertices[triangles[i + 2]] - a).N));
            for (int j = i; j < i + 3; j++)
                normals[triangles[j]] += face;
        }
        normals = normals.Select(normal => normal.normalized).ToArray();
    }
}

public class MeshFilter : Component { public Mesh mesh = new Mesh(); }
