/*
 * Takes damage until hp reaches zero, then plays death, makes the rigidbody kinematic and ignores
 * further hits.
 */
using UnityEngine;

public class Status2 : MonoBehaviour
{
	public int hp=100;
	public Transform Myself;
	public AudioClip[] hitsound;
	
	public void ApplyDamage(int damage, Vector3 velosity)
	{
		if (hp <= 0)
		{
			return;
		}
		
		hp -= damage;
		if(hp <= 0)
		{
			Myself.GetComponent<Animation>().CrossFade("death");
			GetComponent<Rigidbody>().isKinematic = true;
		}
	}
}
