/*
 * Each physics step, places this marker offsetY above the player car from GameController2 and
 * turns it only by the car's yaw, so pitch and roll never tilt it.
 */
using UnityEngine;

public class CarArrow : MonoBehaviour
{
    Transform target;
    Transform myTransform;
    Vector3 offset;
    public float offsetY = 20;

    void Start()
    {
        myTransform = transform;
        offset = new Vector3(0, offsetY, 0);
        target = GameController2.Instance.playerCar.transform;
    }

    void FixedUpdate()
    {
        myTransform.position = target.position + offset;
        myTransform.rotation = Quaternion.Euler(new Vector3(0, target.rotation.eulerAngles.y, 0));
    }
}
