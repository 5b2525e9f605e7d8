/*
 * Ends a race when the car reaches the finish after passing every checkpoint. Checkpoints must be
 * set in order through SetCheckPointState. OnTriggerEnter sends RaceOver to the GUIController
 * object found at start, but only for a collider tagged CarCollider and only when all flags are
 * true.
 */
using UnityEngine;

public class FinishTrigger : MonoBehaviour
{
    public bool[] checkpoint;
    private Transform guiController;

    void Start()
    {
        InitGO();
    }

    // ustaw referencje do GameObjects
    private void InitGO()
    {
        try
        {
            // If GameObject.Find returns null, reading transform throws, so the catch logs a
            // warning and guiController stays null.
            guiController = GameObject.Find("GUIController").transform;            
        }
        catch
        {
            Debug.LogWarning("GameObject GUIController not found. This is NO GOOD !");            
        }
    }

    void OnTriggerEnter(Collider other)
    {        
        if (other.tag == "CarCollider" && AllCheckPointsChecked())
        {
            guiController.gameObject.SendMessage("RaceOver");
        }
    }

    private bool AllCheckPointsChecked()
    {
        bool ret = false;
        int numChecked = 0;

        foreach (bool s in checkpoint)
        {
            if (s)
            {
                numChecked++;
            }
        }

        // An empty checkpoint array gives 0 == 0, so it counts as fully checked.
        if (numChecked == checkpoint.Length)
        {
            ret = true;
        }

        return ret;
    }

    // jezeli poprzedni checkpoint = true
    // ustaw ten checkpoint = true
    public void SetCheckPointState(int _id)
    {
        if (_id == 0)
        {
            checkpoint[_id] = true;
            return;
        }
        else if (_id > 0 && _id < checkpoint.Length)
        {
            // Example: with flags [true, false, false], id 1 sets index 1, but id 2 does nothing
            // until index 1 is true. Negative or out-of-range ids are ignored.
            if (checkpoint[_id - 1] == true)
            {
                checkpoint[_id] = true;
            }
            else
            {
                return;
            }
        }
    }

}
