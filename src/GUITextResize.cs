/*
 * Scales a GUIText font size in Awake from a size authored for a 480-pixel-high screen. For
 * example, size 20 on a 720-pixel screen becomes round(720 * 20 / 480) = 30.
 */
using UnityEngine;

//skalowanie textu

public class GUITextResize : MonoBehaviour
{
    public int basicHeight = 480;
    
    void Awake()
    {
        if (GetComponent<GUIText>())
        {
            float coeff = (float)GetComponent<GUIText>().fontSize / (float)basicHeight;
            int fontSize = Mathf.RoundToInt(Screen.height * coeff);
            GetComponent<GUIText>().fontSize = fontSize;
        }
    }
}
