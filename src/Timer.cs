/*
 * Runs a race countdown shown in a GUIText on the same object. InitRaceTime sets the limit and
 * clears the flags, and StartTimer stamps the start. Update then shows the time left, and once it
 * reaches zero it shows a timeout text and notifies guiController once. SaveTime freezes the value
 * on display.
 */
using UnityEngine;

public class Timer : MonoBehaviour
{
	public float timeToWin = 0f;
	public bool testMode;
	public GUIController guiController;
	private float timeLeft = 0.0f;
	private bool isSaveTime = false;
	private bool startTimer = false;
	private float startTime = 0.0f;
	private bool msgSend = false;

	public float GetTime() {
		// Example: with timeToWin 60, a start at 5 s and 20 s since level load, this returns 45.
		// It goes negative after the limit.
		return timeToWin - (Time.timeSinceLevelLoad - startTime);
	}
	public void SaveTime() {
		isSaveTime = true;
		timeLeft = timeToWin - (Time.timeSinceLevelLoad - startTime);
	}

	public void StartTimer() {
		startTimer = true;
		startTime = Time.timeSinceLevelLoad;
	}

	public void InitRaceTime(float time) {
		startTimer = false;
		isSaveTime = false;
		msgSend = false;
		this.timeToWin = time;
		GetComponent<GUIText>().text = "Time: " + timeToWin.ToString("0.00");
	}

	void Update ()
	{
		if (!testMode)
		{
			if (startTimer == true)
			{
				// After SaveTime, timeLeft keeps its frozen value, so the display stops counting
				// down.
				if (!isSaveTime)
				{
					timeLeft = timeToWin - (Time.timeSinceLevelLoad - startTime);
				}
				if (timeLeft > 0)
				{
					GetComponent<GUIText>().text = "Time: " + timeLeft.ToString("0.00");
				}
				else
				{
					// Time's up!
					GetComponent<GUIText>().text = "Time is out ";
				    // msgSend makes sure ShowMissionTimeIsOut is called only once, until
				    // InitRaceTime clears the flag.
				    if (msgSend == false)
				    {
					    guiController.ShowMissionTimeIsOut();
					    msgSend = true;
				    }

				}
			} 
			else
				GetComponent<GUIText>().text = "Time: " + timeToWin.ToString("0.00");


		}
		else
			GetComponent<GUIText>().text = "Time: " + Time.timeSinceLevelLoad.ToString("0.00");
	}

}
