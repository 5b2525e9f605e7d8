/*
 * Deactivates its object delay seconds after each enable.
 */
using UnityEngine;
using System.Collections;

public class DisableByTime : MonoBehaviour
{

    public float delay = 5f;
    float time;
    private WaitForSeconds wait;

    void OnEnable()
    {
        // Rebuilt on every enable so that delay changes take effect.
        wait = new WaitForSeconds(delay);
        StartCoroutine(Disable());
    }

    IEnumerator Disable()
    {
        yield return wait;
        gameObject.SetActive(false);
    }
}
