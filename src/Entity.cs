using UnityEngine;

/// <summary>
/// Parent of the maze's living things.
/// </summary>
public class Entity : MonoBehaviour
{
    [SerializeField] public float health = 10; // Fills the 500-pixel bar
}
