// Plain stand-in for the Unity engine, written from the game's calls: vectors, rotations, numbers.
using System;
using Numerics = System.Numerics;

namespace UnityEngine;

/// <summary>
/// Has no == operator; Unity's Vector3 == counts vectors within about 1e-5 as equal, while Equals
/// here compares the fields exactly.
/// </summary>
public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    internal Vector3(Numerics.Vector3 v) : this(v.X, v.Y, v.Z) { }
    internal Numerics.Vector3 N => new Numerics.Vector3(x, y, z);

    public static Vector3 zero => default;
    public static Vector3 up => new Vector3(0, 1, 0);
    public static Vector3 forward => new Vector3(0, 0, 1);
    public float magnitude => N.Length();
    public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

    public static Vector3 Normalize(Vector3 value) => value.normalized;

    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
    {
        Vector3 toTarget = target - current;
        float distance = toTarget.magnitude;
        return distance <= maxDistanceDelta ? target : current + toTarget / distance * maxDistanceDelta;
    }

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.N + b.N);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.N - b.N);
    public static Vector3 operator -(Vector3 a) => new Vector3(-a.N);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.N * d);
    public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.N / d);

    public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
}

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) => (this.x, this.y) = (x, y);
}

public struct Quaternion
{
    const float Degree = MathF.PI / 180;
    Numerics.Quaternion value;

    Quaternion(Numerics.Quaternion value) => this.value = value;

    public static Quaternion identity => new Quaternion(Numerics.Quaternion.Identity);

    public static Quaternion Euler(float x, float y, float z) =>
        new Quaternion(Numerics.Quaternion.CreateFromYawPitchRoll(y * Degree, x * Degree, z * Degree));

    public static Quaternion LookRotation(Vector3 forward) => new Quaternion(Numerics.Quaternion.CreateFromYawPitchRoll(
        MathF.Atan2(forward.x, forward.z), -MathF.Asin(forward.normalized.y), 0));

    public static Quaternion Slerp(Quaternion a, Quaternion b, float t) =>
        new Quaternion(Numerics.Quaternion.Slerp(a.value, b.value, Mathf.Clamp(t, 0, 1)));

    public static Vector3 operator *(Quaternion q, Vector3 v) => new Vector3(Numerics.Vector3.Transform(v.N, q.value));
}

public struct Rect
{
    public float x, y, width, height;

    public Rect(float x, float y, float width, float height) =>
        (this.x, this.y, this.width, this.height) = (x, y, width, height);

    public override string ToString() => $"(x:{x:0.00}, y:{y:0.00}, width:{width:0.00}, height:{height:0.00})";
}

public static class Mathf
{
    public static float Sign(float f) => f >= 0 ? 1 : -1;
    public static float Sqrt(float f) => MathF.Sqrt(f);
    public static float Abs(float f) => MathF.Abs(f);
    /// <summary>
    /// Math.Clamp throws ArgumentException when min exceeds max, whereas Unity's Mathf.Clamp never
    /// throws.
    /// </summary>
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
}

public static class Random
{
    static readonly System.Random random = new System.Random();

    public static int Range(int min, int max) => random.Next(min, max);

    public static Vector3 insideUnitSphere => Any(new Vector3(Next(), Next(), Next()));

    static Vector3 Any(Vector3 point) => point.magnitude <= 1 ? point : insideUnitSphere;
    static float Next() => (float)random.NextDouble() * 2 - 1;
}
