/*
 * On the first entry of a Player-tagged rigidbody, reports its name to the Main Camera's
 * soundPlayer and destroys itself.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour
{
	private bool check;
	private void OnTriggerEnter(Collider other)
	{
		if (other.attachedRigidbody.tag == "Player" && !check)
		{
			check = true;
			GameObject.Find("Main Camera").GetComponent<soundPlayer>().GotCheckPoint(gameObject.name);
			Destroy(gameObject);
		}
	}
}
