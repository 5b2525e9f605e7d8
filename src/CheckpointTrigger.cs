/*
 * When an object tagged CarCollider enters, passes this checkpoint's id to the FinishTrigger on
 * the scene object named Finish.
 */
using UnityEngine;

public class CheckpointTrigger : MonoBehaviour
{

    public int id;
    Transform finishT;

    void Start()
    {
        InitGO();
    }

    void InitGO()
    {
        try
        {
            // A missing Finish makes this throw; the catch leaves finishT null, so later triggers
            // are skipped.
            finishT = GameObject.Find("Finish").transform;
        }
        catch
        {
            Debug.LogWarning("GameObject Finish not found. This is NO GOOD !");
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "CarCollider" && finishT)
        {
            finishT.gameObject.GetComponent<FinishTrigger>().SetCheckPointState(id);

        }
    }
}
