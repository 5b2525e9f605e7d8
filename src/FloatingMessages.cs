/*
 * Animates a short-lived UI text. Start moves it to its parent's origin, waits two seconds and
 * destroys it. Meanwhile, Update moves it up by speed units per second and lowers its alpha by one
 * per second, keeping the color white.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FloatingMessages : MonoBehaviour
{
    private RectTransform myRectTransform;
    private Text myText;
    public float speed = 100f;

    private float alpha = 1f;
    private WaitForSeconds delay = new WaitForSeconds(2f);    

    IEnumerator Start()
    {
        myRectTransform = GetComponent<RectTransform>();
        myText = GetComponent<Text>();
        myRectTransform.localPosition = Vector3.zero;
        
        yield return delay;
        Destroy(gameObject);
    }

    void Update()
    {
        myRectTransform.localPosition = new Vector3(myRectTransform.localPosition.x,
            myRectTransform.localPosition.y + Time.deltaTime * speed,
            myRectTransform.localPosition.z);

        alpha -= Time.deltaTime;
        // At one unit per second, alpha reaches zero after about one second, well before the
        // two-second destroy.
        myText.color = new Color(1f, 1f, 1f, alpha);
    }
}
