/// <summary>
/// An open edge, which the player may go through.
/// </summary>
public class MazePassage : MazeCellEdge
{
}
