using UnityEngine;

public class RagdollForce : MonoBehaviour {

	public Vector3 startingVelocity = Vector3.zero;

	// Use this for initialization
	void Start () {
		// This also covers a Rigidbody on this object, and it runs once, at Start.
		foreach( Rigidbody childRB in gameObject.GetComponentsInChildren<Rigidbody>() ){
			childRB.velocity = startingVelocity;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
