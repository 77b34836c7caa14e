using UnityEngine;

/// <summary>
/// Turns a MazeDirection into a quarter turn about y for each step from North.
/// </summary>
public static class MazeDirections
{
    public static Quaternion ToRotation(MazeDirection direction)
    {
        return Quaternion.Euler(0f, (int)direction * 90f, 0f);
    }
}
