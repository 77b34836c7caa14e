// Plain stand-in for the Unity engine, written from the game's calls.
namespace UnityEngine.UI;

public class Text : MonoBehaviour
{
    public string text;
}
