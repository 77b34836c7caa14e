using UnityEngine;

/// <summary>
/// On the camera: Shaker jitters it by up to amount for time seconds, then puts it back.
/// </summary>
public class CameraShake : MonoBehaviour
{
    float shakeTime;
    float shakeAmount;
    Vector3 jitter; // Added to the position

    public void Shaker(float time, float amount)
    {
        shakeTime = time;
        shakeAmount = amount;
    }

    void Update()
    {
        shakeTime -= Time.deltaTime;
        transform.position -= jitter;
        jitter = shakeTime > 0 ? Random.insideUnitSphere * shakeAmount : Vector3.zero;
        transform.position += jitter;
    }
}
