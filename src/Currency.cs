using UnityEngine;

/// <summary>
/// A coin, tagged "Currency", worth _CurrenValue.
/// </summary>
public class Currency : MonoBehaviour
{
    [SerializeField] public int _CurrenValue = 1;
}
