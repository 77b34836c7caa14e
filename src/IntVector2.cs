/// <summary>
/// Whole numbers along the maze's x and z.
/// </summary>
[System.Serializable]
public struct IntVector2
{
    public int x, z;
}
