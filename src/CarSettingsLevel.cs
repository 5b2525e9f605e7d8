/*
 * On start, tints each listed part that has a Renderer with this car's saved color, or a fixed
 * default when none is saved.
 */
using UnityEngine;

public class CarSettingsLevel : MonoBehaviour
{

    public int carId = 0;
    public Transform[] colorableParts;

    // Use this for initialization
    void Start()
    {

        foreach (Transform c in colorableParts)
        {
            if (c.GetComponent<Renderer>())
            {
                // The key is "CarColor2" plus the id, so id 3 reads "CarColor23".
                c.GetComponent<Renderer>().material.SetColor("_Color", PlayerPrefsX.GetColor("CarColor2" + carId, new Color(0.976f, 0.737f, 0.102f, 0f)));
            }
        }



    }

    // Update is called once per frame
    void Update()
    {

    }


}
