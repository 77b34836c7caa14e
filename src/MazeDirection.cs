/// <summary>
/// The four ways out of a maze cell.
/// </summary>
public enum MazeDirection
{
    North,
    East,
    South,
    West
}
