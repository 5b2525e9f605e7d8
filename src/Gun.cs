using UnityEngine;

/// <summary>
/// The gun's crosshair and zoom show only while Active is true.
/// </summary>
public class Gun : MonoBehaviour
{
    public GameObject crosshair;
    public GameObject zoom;

    public bool Active
    {
        get { return crosshair.activeSelf; }
        set
        {
            crosshair.SetActive(value);
            zoom.SetActive(value);
        }
    }
}
