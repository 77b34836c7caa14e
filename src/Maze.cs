using UnityEngine;

/// <summary>
/// The maze; size counts its cells along x and z.
/// </summary>
public class Maze : MonoBehaviour
{
    public IntVector2 size;
}
