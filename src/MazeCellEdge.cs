using UnityEngine;

/// <summary>
/// The side of a maze cell toward one direction, and the cell beyond.
/// </summary>
public class MazeCellEdge : MonoBehaviour
{
    public MazeCell otherCell;
}
