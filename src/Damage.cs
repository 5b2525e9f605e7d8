/*
 * Relays trigger hits: when a collider tagged PlayerFPS enters, it calls GetAnimal on the Enemy2
 * component of rootObject.
 */
using UnityEngine;


public class Damage : MonoBehaviour {

    public GameObject rootObject;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "PlayerFPS")
        {
            rootObject.GetComponent<Enemy2>().GetAnimal();
        }
    }        
}
