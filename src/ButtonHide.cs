/*
 * Hides this object's GUIText in Awake and re-enables it hideTime seconds after Start through
 * Invoke; objects without a GUIText are left alone.
 */
using UnityEngine;

public class ButtonHide : MonoBehaviour
{
    public float hideTime = 1;

    void Awake()
    {
        if (GetComponent<GUIText>())
            GetComponent<GUIText>().enabled = false;
    }

    void Start()
    {
        Invoke("UnhideButton", hideTime);
    }

    void UnhideButton()
    {
        if (GetComponent<GUIText>())
            GetComponent<GUIText>().enabled = true;

    }
}
