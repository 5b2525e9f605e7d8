/*
 * Tracks whether an object tagged PlayerFPS is inside this trigger and exposes it as
 * onTriggerEnter; GameController2's enter-car button is shown while it stays inside and hidden
 * when it leaves.
 */
using UnityEngine;

public class CarEntrance : MonoBehaviour {

    public bool onTriggerEnter { get; private set; }
    string playerTag = "PlayerFPS";

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag(playerTag))
        {
            onTriggerEnter = true;
            GameController2.Instance.enterCarBtn.SetActive(true);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag(playerTag))
        {
            onTriggerEnter = false;
            GameController2.Instance.enterCarBtn.SetActive(false);
        }
    }

    void Update()
    {

    }
}
