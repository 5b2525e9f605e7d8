/*
 * Pays prize money for each checkpoint collected over two laps. It is fed by CheckpointTriggered
 * from the child pickups and reports to the GameController on the object tagged MAIN.
 */
using UnityEngine;

public class Checkpoints2 : MonoBehaviour
{
    Transform[] checkpoints;
    GameObject main;
    GameController gameCtrl;

    int checkpointsCount;
    int currentCheckpointNum = 0;

    /// <summary>
    /// Prize n goes to the nth pickup overall; with 28 entries, two laps fit at most 14
    /// checkpoints.
    /// </summary>
    int[] prizeMoney = new int[] { 100, 200, 250, 500, 750, 900, 1000, 1250, 1500, 1750, 2000, 2250, 2500, 2750, 3000, 3250, 3500, 3750, 4000, 4250, 4500, 4750, 5000, 5250, 5500, 5750, 6000, 10000 };

    void Awake()
    {
        main = GameObject.FindGameObjectWithTag("MAIN");
        gameCtrl = main.GetComponent<GameController>();

    }


    // Use this for initialization
    void Start()
    {
        checkpoints = new Transform[transform.childCount];

        int i = 0;
        foreach (Transform t in transform)
            checkpoints[i++] = t;

        checkpointsCount = i;
    }

    public void CheckpointTriggered()
    {
        int prize = prizeMoney[currentCheckpointNum++];

        gameCtrl.PlayerReward(prize);

        // Trace with 5 children: pickups 1 to 5 pay 100 to 750, and the fifth schedules SecondLap,
        // which reactivates all children after 2.5 seconds. Pickups 6 to 10 then pay 900 to 1750,
        // and the tenth reports all checkpoints taken.
        if (currentCheckpointNum == checkpointsCount)
        {
            Invoke("SecondLap", 2.5f);

        }
        else if (currentCheckpointNum == checkpointsCount * 2)
        {
            gameCtrl.PlayerTakeAllCheckpoints();
        }
    }

    void SecondLap()
    {

        foreach (Transform t in checkpoints)
        {
            t.gameObject.SetActive(true);

        }
    }
}
