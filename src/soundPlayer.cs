/*
 * Shows checkpoint feedback. Start finds the counter and award text meshes under MAIN and takes
 * the child count of CheckPoints as the total. Each GotCheckPoint plays the attached sound, shows
 * a random award word, updates the "n of total" counter, stores the checkpoint name and replays
 * fadeOut on both texts.
 */
using UnityEngine;

[RequireComponent(typeof (AudioSource))]
public class soundPlayer : MonoBehaviour
{
    TextMesh count, award;
    int cpAmount;
    int cpPickedUp;
    string lastCPname = "StartPoint";

    string[] awards = new string[] { "Awesome", "Amazing", "Bang-up", "Great", "Groovy", "Not Bad", "Good", "Hot", "Good Enough", "Super", "You Rock" };

    public string LastCPname
    {
        get { return lastCPname; }
        private set { lastCPname = value; }
    }

    void Start()
    {
        Transform main = GameObject.Find("MAIN").transform;
        count = main.Find("chepointCounter").GetComponent<TextMesh>();
        award = main.Find("Award").GetComponent<TextMesh>();
        // If CheckPoints is missing, the exception is swallowed and the total stays 0, so the
        // counter reads "1 of 0".
        try { cpAmount = GameObject.Find("CheckPoints").transform.childCount; }catch {}

        count.text = string.Empty;
        award.text = string.Empty;
    }


    public void GotCheckPoint(string checkPointName)
    {
        GetComponent<AudioSource>().Play();

        // The int overload excludes the upper bound, so with eleven words the index runs from 0 to
        // 10.
        int rnd = Random.Range(0, awards.Length); 
        award.text = awards[rnd];
        cpPickedUp++;
        count.text = cpPickedUp + " of " + cpAmount;
        LastCPname = checkPointName;

        award.GetComponent<Animator>().Play("fadeOut");
        count.GetComponent<Animator>().Play("fadeOut");
    }

    public void ShowGUI()
    {
        IsVisible(true);
    }

    public void HideGUI()
    {
        IsVisible(false);
    }

    void IsVisible(bool visible)
    {
        count.gameObject.SetActive(visible);
        award.gameObject.SetActive(visible);
    }
}
