/*
 * Runs a pre-race countdown on a GUIText. Each enable resets the remaining time to count, and each
 * frame subtracts elapsed time and shows the whole-number value. Once the value drops to 0.5 or
 * below, it shows GoText, starts the linked Timer, makes the Player-tagged rigidbody non-kinematic
 * and deactivates itself after disableTextTime seconds.
 */
using UnityEngine;

public class Countdown : MonoBehaviour
{
    private float timeLeft;
    public float count = 4;
    public string GoText = "GO !!!";
    public float disableTextTime = 2;
    public Timer timer;
    private bool stopTimer;

    void OnEnable()
    {
        timeLeft = count;
        stopTimer = false;
    }

    void Update()
    {
        if (!stopTimer)
        {
            timeLeft -= Time.deltaTime;
            // The 0.5 cutoff fits the "0" format, which rounds: a value of 0.6 still shows "1", so
            // "0" is never displayed before GoText.
            if (timeLeft > 0.5f)
            {
                GetComponent<GUIText>().text = timeLeft.ToString("0");
            }
            else
            {
                GetComponent<GUIText>().text = GoText;
                // Setting stopTimer first keeps this branch from running on later frames, so the
                // timer starts and the car is released only once per enable.
                stopTimer = true;
                timer.StartTimer();
                GameObject carCollider = GameObject.FindGameObjectWithTag("Player");
                carCollider.GetComponent<Rigidbody>().isKinematic = false;

                Invoke("DisableText", disableTextTime);
            }
        }
    }

    void DisableText()
    {
        gameObject.SetActive(false);
    }
}
