/*
 * Inspector data for one car: whether it is locked and its price.
 */
using UnityEngine;

public class CarLocked : MonoBehaviour
{
    public bool carLocked = false;
    public int carPrice = 0;
}
