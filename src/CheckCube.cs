/*
 * Spinning checkpoint pickup. When an object tagged Player enters, it plays a click sound, hides
 * itself and sends CheckpointTriggered to its parent. OnEnable restores the mesh and collider, so
 * reactivating the object makes it collectable again.
 */
using UnityEngine;

public class CheckCube : MonoBehaviour
{
    public float rotateSpeed = 50;
    string clickSound = "click_word";

    void Start()
    {
        gameObject.AddComponent<AudioSource>();
        GetComponent<AudioSource>().clip = Resources.Load(clickSound) as AudioClip;
    }

    void Update()
    {
        if (rotateSpeed > 0.0f)
            Rotate();
    }

    void Rotate()
    {
        transform.Rotate(Vector3.up, rotateSpeed * Time.deltaTime);
    }

    void OnEnable()
    {
        if (GetComponent<MeshRenderer>())
            GetComponent<MeshRenderer>().enabled = true;
        GetComponent<Collider>().enabled = true;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            GetComponent<AudioSource>().Play();

            if (GetComponent<MeshRenderer>())
                GetComponent<MeshRenderer>().enabled = false;

            // Disabling the collider stops repeat triggers while the sound plays.
            GetComponent<Collider>().enabled = false;

            transform.parent.SendMessage("CheckpointTriggered");

            // Deactivation waits for the clip length, because deactivating the object would cut
            // the sound off.
            if (GetComponent<AudioSource>().clip)
                Invoke("Deactivate", GetComponent<AudioSource>().clip.length);
            else
                Deactivate();
        }
    }

    void Deactivate()
    {
        gameObject.SetActive(false);
    }
}
