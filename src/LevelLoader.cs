/*
 * Only stores inspector settings: a level name, a prefs flag and an ad delay. Start is empty.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelLoader : MonoBehaviour
{
    public bool readLevelFromPrefs;
    public string levelName;
    public float waitDelayForAds = 5f;

    // Use this for initialization
    void Start()
    {

    }
}
