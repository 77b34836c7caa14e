using UnityEngine;

/// <summary>
/// On the camera: AddScreenShake kicks it by an offset, which dies away until it is back at rest.
/// </summary>
public class CameraScript : MonoBehaviour
{
    [SerializeField] float returnSpeed = 10f; // Units a second
    Vector3 kick; // Added to the position

    public static void AddScreenShake(Vector3 offset)
    {
        CameraScript camera = FindObjectOfType<CameraScript>();
        camera.transform.position += offset - camera.kick;
        camera.kick = offset;
    }

    void LateUpdate()
    {
        transform.position -= kick;
        kick = Vector3.MoveTowards(kick, Vector3.zero, returnSpeed * Time.deltaTime);
        transform.position += kick;
    }
}
