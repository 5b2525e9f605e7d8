using UnityEngine;

/// <summary>
/// Input of the player on foot; SwitchGun puts the gun away, or takes it out again.
/// </summary>
public class FPSInputController : MonoBehaviour
{
    public GameObject gun;

    public void SwitchGun()
    {
        gun.SetActive(!gun.activeSelf);
    }
}
