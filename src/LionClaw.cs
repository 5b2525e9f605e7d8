/*
 * Each time the object is enabled, it hides its Image, then shows it and the overlays at
 * half-second steps through one coroutine.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class LionClaw : MonoBehaviour
{

    public Image redImage;
    public GameObject[] image;      //image

    private WaitForSeconds delay = new WaitForSeconds(0.5f);

    void OnEnable()
    {
        redImage = GetComponent<Image>();
        StartCoroutine("ChangeImage");

        // This runs before the coroutine's first wait, so the red image starts hidden.
        redImage.enabled = false;
    }

    IEnumerator ChangeImage() //图像发生变化
    {
        yield return delay;

        redImage.enabled = true;
        // Needs at least two overlays; none are switched off again here.
        image[0].SetActive(true);

        yield return delay;

        redImage.enabled = false;

        yield return delay;

        image[1].SetActive(true);
        redImage.enabled = true;
    }
}
