/*
 * Counts the children tagged Stuff once in Awake into goldCount. Each enable reactivates every
 * child and its MeshRenderer and resets goldFinded, which GoldFind raises by one per call.
 */
using UnityEngine;

public class CheckPoints : MonoBehaviour
{
    int goldCount;
    int goldFinded;

    void Awake()
    {
        InitGO();

        foreach (Transform t in transform)
            if (t.tag == "Stuff")
                goldCount += 1;
    }

    void OnEnable()
    {
        goldFinded = 0;

        foreach (Transform t in transform)
        {
            t.gameObject.SetActive(true);

            if (t.gameObject.GetComponent<MeshRenderer>())
                t.gameObject.GetComponent<MeshRenderer>().enabled = true;


        }
    }

    void InitGO()
    {
    }

    public void GoldFind()
    {
        goldFinded += 1;
    }
    void Complete()
    {

    }
}
