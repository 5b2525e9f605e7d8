/*
 * Hides every listed mesh while this component is enabled and shows them again when it is
 * disabled, skipping null entries.
 */
using UnityEngine;

public class DriverCamera : MonoBehaviour {

    public Transform[] meshes;

	void Start () {
	
	}
    void OnEnable()
    {
        foreach (Transform t in meshes)
        {
            if (t != null)
                t.gameObject.SetActive(false);
        }        
    }

    void OnDisable()
    {
        foreach (Transform t in meshes)
        {
            if(t != null)
                t.gameObject.SetActive(true);
        }
    }
}
