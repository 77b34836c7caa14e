using UnityEngine;

/// <summary>
/// Gun held in the player's hand. Fire1 held for chargeTime charges the shot, until the next press.
/// </summary>
public class GunManager : MonoBehaviour
{
    [SerializeField] public int gunID;
    [SerializeField] float chargeTime = 0.5f;
    public bool m_chargeOccured;
    float chargeTimer;

    void Update()
    {
        if (Input.GetButtonDown("Fire1"))
            chargeTimer = 0;
        if (Input.GetButton("Fire1"))
            chargeTimer += Time.deltaTime;
        m_chargeOccured = chargeTimer >= chargeTime;
    }
}
