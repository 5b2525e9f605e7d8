/*
 * Manages one car's paint colours in the garage: which colour is chosen and which colours are
 * locked. OnEnable restores the chosen index from PlayerPrefs, paints the car, tints the colour
 * buttons and applies each colour's saved lock state. SetColor paints and saves only unlocked
 * colours and opens a dialog for locked ones. The two Opened methods persist an unlock as state 0.
 */
using UnityEngine;


public class ColorSetting : MonoBehaviour
{

    public int carNum;
    int colorNum = 0;
    public Cubemap cubemap = null;
    public Transform[] colorableParts;
    public CarColorClass[] carColorEntity;
    private Color carColor;
    private Material carMaterial;
    [Range(0.0f, 1.0f)]
    public float btnOpacity;

    [System.Serializable]
    public class CarColorClass
    {
        [SerializeField]
        public Color carColors;
        [SerializeField]
        public Material carMaterials;
        [SerializeField]
        public Transform colorBtns;
        [SerializeField]
        public ColorState colorState;
        [SerializeField]
        public GameObject color_lock;
    }

    void OnEnable()
    {
        // Defaults to the first colour when nothing is saved.
        colorNum = PlayerPrefs.GetInt("CarColor" + carNum.ToString(), 0);
        carMaterial = carColorEntity[colorNum].carMaterials;
        carColor = carColorEntity[colorNum].carColors;

        PaintCar();
        SetColorButtons();

    for (int i = 0; i < carColorEntity.Length; i++)
        {
            // -1 means no saved state, which leaves the inspector's colorState. A saved 0, the
            // value the unlock methods write, hides the lock; any other saved value shows it.
            int savedState = PlayerPrefs.GetInt("ColorState_" + carNum + "_" + i, -1);
            if (carColorEntity[i].color_lock)
            {
                if (savedState == 0)
                {
                    carColorEntity[i].color_lock.SetActive(false);
                }
                else
                    carColorEntity[i].color_lock.SetActive(true);
                
            }
            if (savedState > -1)
                carColorEntity[i].colorState = (ColorState)savedState;
            
        }
    }

    void PaintCar()
    {
        
        foreach (Transform ts in colorableParts)
            if (ts.GetComponent<Renderer>())
            {
                ts.GetComponent<Renderer>().material = carColorEntity[colorNum].carMaterials;
                ts.GetComponent<Renderer>().material.SetColor("_Color", carColorEntity[colorNum].carColors);
            }

        // Also saves the colour itself under a separate key through PlayerPrefsX; carColor must
        // already match colorNum, and each caller sets it first.
        PlayerPrefsX.SetColor("CarColor2" + carNum.ToString(), carColor);
    }

    void SetColorButtons()
    {
        for (int i = 0; i < carColorEntity.Length; i++)
        {
            if (carColorEntity[i].colorBtns)
            {

                Color bc = carColorEntity[i].carColors;
                bc.a = btnOpacity;
                carColorEntity[i].colorBtns.GetComponent<UnityEngine.UI.Image>().color = bc;
                // Each button is tinted with its own colour at btnOpacity, but the lock toggled
                // here belongs to the selected colour, colorNum.
                if (carColorEntity[colorNum].color_lock)
                {
                    if (carColorEntity[colorNum].colorState == ColorState.Opened)
                    {
                        carColorEntity[colorNum].color_lock.SetActive(false);
                    }
                    else
                        carColorEntity[colorNum].color_lock.SetActive(true);
                }
            }
        }
    }

    public void SetColor(int num)
    {
        colorNum = num;
        // colorNum changes even for a locked colour, so a later OpenedRewardColor unlocks the
        // colour last clicked. The painted car and the saved choice stay as they were.
        if (carColorEntity[colorNum].colorState == ColorState.ClosedByAds)
        {
            GameObject.FindGameObjectWithTag("MAIN").GetComponent<GarageGUIController>().dialogShowVideo.SetActive(true);
        }
        else if (carColorEntity[colorNum].colorState == ColorState.ClosedByTime)
        {
            GameObject.FindGameObjectWithTag("MAIN").GetComponent<GarageGUIController>().dialogTimeRemain.SetActive(true);
        }
        else
        {
            carMaterial = carColorEntity[colorNum].carMaterials;
            carColor = carColorEntity[colorNum].carColors;
            PaintCar();
            PlayerPrefs.SetInt("CarColor" + carNum.ToString(), colorNum);
        }
    }

    public void OpenedRewardColor()
    {
        PlayerPrefs.SetInt("ColorState_" + carNum + "_" + colorNum, 0);
        carColorEntity[colorNum].color_lock.SetActive(false);
        carColorEntity[colorNum].colorState = ColorState.Opened;
    }

    public void OpenedTimeColor()
    {
        // Takes the colour index from the DailyBonus on this object instead of from the last
        // click.
        colorNum = GetComponent<DailyBonus>().colorNum;
        PlayerPrefs.SetInt("ColorState_" + carNum + "_" + colorNum, 0);
        carColorEntity[colorNum].color_lock.SetActive(false);
        carColorEntity[colorNum].colorState = ColorState.Opened;
    }
}
