/*
 * Copies the target's world position and rotation onto this object every LateUpdate, after Updates
 * have moved it; does nothing while target is unset.
 */
using UnityEngine;

public class CamFixTo : MonoBehaviour
{

    public Transform target;

    Transform myTransform;

    void Start()
    {
        myTransform = transform;
    }

    void LateUpdate()
    {
        if (target)
        {
            myTransform.position = target.transform.position;
            myTransform.rotation = target.transform.rotation;
        }
    }
}
