/*
 * Places an arrow 70 units above the player after each frame's movement. It turns with the player
 * while keeping its starting rotation as an offset.
 */
using UnityEngine;

public class GPSArrow : MonoBehaviour {

    public Transform player;
    Vector3 pos;
    Quaternion rot;

	// Use this for initialization
	void Start () {        
        pos = transform.position;
        rot = transform.rotation;
	}
    void LateUpdate()
    {
        transform.position = new Vector3(player.position.x, player.position.y + 70, player.position.z);       
        transform.rotation = player.rotation * rot;

    }
}
