using UnityEngine;
using System.Collections;

public class DisableByTime : MonoBehaviour
{

    public float delay = 5f;
    float time;
    private WaitForSeconds delay2;

    void OnEnable()
    {
        // Runs on every activation, so the countdown restarts and uses the current delay.
        delay2 = new WaitForSeconds(delay);
        StartCoroutine(Disable());
    }

    IEnumerator Disable()
    {
        yield return delay2;
        gameObject.SetActive(false);
    }
}
