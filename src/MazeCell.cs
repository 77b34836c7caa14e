using UnityEngine;

/// <summary>
/// A maze cell: an edge toward each MazeDirection, and whether the player is in it.
/// </summary>
public class MazeCell : MonoBehaviour
{
    [SerializeField] MazeCellEdge[] edges = new MazeCellEdge[4]; // In MazeDirection's order
    public bool playerInside;

    public MazeCellEdge GetEdge(MazeDirection direction)
    {
        return edges[(int)direction];
    }

    public void OnPlayerEntered()
    {
        playerInside = true;
    }

    public void OnPlayerExited()
    {
        playerInside = false;
    }
}
