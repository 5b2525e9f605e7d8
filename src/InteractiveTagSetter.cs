/*
 * Sets the tag of each listed object to Untagged once, on Awake.
 */
using UnityEngine;

public class InteractiveTagSetter : MonoBehaviour
{
    public Transform[] objects;
    private string gameObjectTag = "Untagged";

    void Awake()
    {
   foreach (Transform tObject in objects)
   {
    tObject.tag = gameObjectTag;
   }
    }
}
