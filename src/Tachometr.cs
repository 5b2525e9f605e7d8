/*
 * Rotates a needle sprite to show currentRPM as a fraction of topRPM, mapped between
 * minAnglePointer and maxAnglePointer.
 */
using UnityEngine;

public class Tachometr : MonoBehaviour {
	public float topRPM = 8000f;
	public float currentRPM;
	public int minAnglePointer = -90;
	public int maxAnglePointer = 180;
	public SpriteRenderer image;
	private Transform car;
	// Use this for initialization
	void Start ()
	{
		image = GetComponent<SpriteRenderer>();
		car = GameObject.FindGameObjectWithTag("MAIN").GetComponent<GameController>().playerCar.transform;
	}

    private void Update()
    {
		float r = currentRPM / topRPM;

		// With the defaults, 4000 of 8000 RPM gives r = 0.5 and an angle of 45. Lerp clamps r, so
		// readings above topRPM stop at 180, and negative RPM uses its magnitude.
		var value = currentRPM >= 0 ? 
			Mathf.Lerp(minAnglePointer, maxAnglePointer, r) : 
			Mathf.Lerp(minAnglePointer, maxAnglePointer, -r);

		// The angle is negated so that rising RPM turns the needle clockwise.
		image.transform.localRotation = Quaternion.Euler(0, 0, -value);
    }

    private void SetCurrentRpm(float _currentRPM)
    {
		currentRPM = _currentRPM;
    }
}
