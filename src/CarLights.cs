/*
 * Drives a car's light meshes, light sprites and the UI buttons that mirror them, plus a horn.
 * Turn signals are bool flags that public toggles set and that Update turns into blinking. One
 * shared countdown, time, drives left, right and hazard blinking, so they stay in phase. Hazards
 * simply set both flags. Callers switch the rear and stop lights directly and the headlight by a
 * toggle; each signal, hazard or headlight change retints its button through SetBtnAlpha.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarLights : MonoBehaviour
{
    /// <summary>
    /// Full blink period in seconds: lights are off during the first half of each countdown and on
    /// during the second.
    /// </summary>
    public float delay;
    public Material lightOnMaterial = null;
    public Material lightOnMaterialPovorot = null;
    public Material lightOffMaterial = null;
    public GameObject backLeftLightSprite;
    public GameObject backRightLightSprite;
    public GameObject frontLeftLightSprite;
    public GameObject frontRightLightSprite;
    public GameObject[] stopLightSprite;
    public GameObject[] rearLightSprite;


    public GameObject backLeftLight;
    public GameObject backRightLight;
    public GameObject frontLeftLight;
    public GameObject frontRightLight;
    public GameObject rearLight;
    public GameObject stopLight;
    public GameObject frontLight;
    public GameObject spotlight1;
    public GameObject spotlight2;
    public AudioClip horn;

    public Image btnLeftLight;
    public Image btnRightLight;
    public Image btnEmergencyLight;
    public Image btnFrontLight;
    public Color leftLightColor;
    public Color rightLightColor;
    public Color emergencyLightColor;
    public Color frontLightColor;
    public float alphaBtnOff;
    public float alphaBtnOn;


    bool leftLightOn = false;
    bool rightLightOn = false;
    bool stopLightOn = false;
    bool rearLightOn = false;
    bool frontLightOn = false;
    bool emergencyLightOn = false;
    float time;
    Material lightOnMaterialInst;
    Material lightOnMaterialPovorotInst;
    Material lightOffMaterialInst;
    AudioSource audioS;

    void Start()
    {
        // These hold the same Material references as the inspector fields; Update and the toggles
        // assign them to renderers.
        lightOnMaterialInst = lightOnMaterial;
        lightOffMaterialInst = lightOffMaterial;
        lightOnMaterialPovorotInst = lightOnMaterialPovorot;

        // The horn's AudioSource is created here, so Horn works only after Start has run.
        audioS = gameObject.AddComponent<AudioSource>();
        audioS.clip = horn;

        // Every button starts white at the off alpha, matching all flags being false.
        btnLeftLight.color = Color.white; SetBtnAlpha(btnLeftLight, alphaBtnOff);
        btnRightLight.color = Color.white; SetBtnAlpha(btnRightLight, alphaBtnOff);
        btnEmergencyLight.color = Color.white; SetBtnAlpha(btnEmergencyLight, alphaBtnOff);
        btnFrontLight.color = Color.white; SetBtnAlpha(btnFrontLight, alphaBtnOff);
    }
    void Update()
    {
        // This runs every frame even with no signal on; each turn-signal toggle resets time to
        // delay, so a blink always starts from a fresh cycle.
        time -= Time.deltaTime;
        if (leftLightOn)
        {
            // Blink trace with delay 1: time falls from 1, and the lights stay off while time is
            // 0.5 or more and turn on below 0.5. When time drops under 0, this frame only resets
            // it to 1 and leaves the lights unchanged.
            if (time < 0)
            {
                time = delay;
            }
            else
            {
                if (time < delay * 0.5)
                {
                    backLeftLight.GetComponent<Renderer>().material = lightOnMaterialPovorotInst;
                    frontLeftLight.GetComponent<Renderer>().material = lightOnMaterialPovorotInst;
                    backLeftLightSprite.SetActive(true);
                    frontLeftLightSprite.SetActive(true);
                    btnLeftLight.color = leftLightColor;
                    SetBtnAlpha(btnLeftLight, alphaBtnOn);
                }
                else
                {
                    backLeftLight.GetComponent<Renderer>().material = lightOffMaterialInst;
                    frontLeftLight.GetComponent<Renderer>().material = lightOffMaterialInst;
                    backLeftLightSprite.SetActive(false);
                    frontLeftLightSprite.SetActive(false);
                    btnLeftLight.color = Color.white;
                    SetBtnAlpha(btnLeftLight, alphaBtnOff);
                }
            }
        }
        // Shares time with the left branch. When both flags are on and the left branch has just
        // reset time to delay, this branch sees the reset value and sets its off state, which
        // keeps both sides in phase.
        if (rightLightOn)
        {
            if (time < 0)
            {
                time = delay;
            }
            else
            {
                if (time < delay * 0.5)
                {
                    backRightLight.GetComponent<Renderer>().material = lightOnMaterialPovorotInst;
                    frontRightLight.GetComponent<Renderer>().material = lightOnMaterialPovorotInst;
                    backRightLightSprite.SetActive(true);
                    frontRightLightSprite.SetActive(true);
                    btnRightLight.color = rightLightColor;
                    SetBtnAlpha(btnRightLight, alphaBtnOn);
                }
                else
                {
                    backRightLight.GetComponent<Renderer>().material = lightOffMaterialInst;
                    frontRightLight.GetComponent<Renderer>().material = lightOffMaterialInst;
                    backRightLightSprite.SetActive(false);
                    frontRightLightSprite.SetActive(false);
                    btnRightLight.color = Color.white;
                    SetBtnAlpha(btnRightLight, alphaBtnOff);
                }
            }
        }
    }

    public void OnLeftLight()
    {
        // Clearing all turn-signal visuals first means switching sides never leaves the other side
        // lit mid-blink.
        OffLeftRightLight();
        // When coming from hazards, leftLightOn is forced false so that the toggle below turns
        // left signalling on rather than off.
        if (emergencyLightOn)
        {
            emergencyLightOn = false;
            leftLightOn = false;
            btnEmergencyLight.color = Color.white;
            SetBtnAlpha(btnEmergencyLight, alphaBtnOff);
        }
        rightLightOn = false;

        // Outcomes: if left was on, it turns off; if right or hazards were on, only left is on; if
        // nothing was on, left turns on.
        leftLightOn = !leftLightOn;
        time = delay;
    }

    public void OnRightLight()
    {
        OffLeftRightLight();
        if (emergencyLightOn)
        {
            emergencyLightOn = false;
            rightLightOn = false;
            btnEmergencyLight.color = Color.white;
            SetBtnAlpha(btnEmergencyLight, alphaBtnOff);
        }
        leftLightOn = false;

        rightLightOn = !rightLightOn;
        time = delay;
    }

    public void OffLeftRightLight()
    {
        backLeftLightSprite.SetActive(false);
        backRightLightSprite.SetActive(false);
        frontLeftLightSprite.SetActive(false);
        frontRightLightSprite.SetActive(false);
        backLeftLight.GetComponent<Renderer>().material = lightOffMaterialInst;
        frontLeftLight.GetComponent<Renderer>().material = lightOffMaterialInst;
        backRightLight.GetComponent<Renderer>().material = lightOffMaterialInst;
        frontRightLight.GetComponent<Renderer>().material = lightOffMaterialInst;
        btnLeftLight.color = Color.white;
        SetBtnAlpha(btnLeftLight, alphaBtnOff);
        btnRightLight.color = Color.white;
        SetBtnAlpha(btnRightLight, alphaBtnOff);
    }

    /// <summary>
    /// Toggling hazards either way clears any single-side signal, and both flags then follow the
    /// hazard state.
    /// </summary>
    public void EmergencyLight()
    {
        emergencyLightOn = !emergencyLightOn;
        OffLeftRightLight();
        time = delay;
        if (emergencyLightOn)
        {
            rightLightOn = true;
            leftLightOn = true;
            btnEmergencyLight.color = emergencyLightColor;
            SetBtnAlpha(btnEmergencyLight, alphaBtnOn);
        }
        else
        {
            rightLightOn = false;
            leftLightOn = false;
            btnEmergencyLight.color = Color.white;
            SetBtnAlpha(btnEmergencyLight, alphaBtnOff);
        }
    }

    /// <summary>
    /// true shows the lit material and every rear sprite; false shows the off material and hides
    /// them.
    /// </summary>
    public void RearMove(bool on)
    {
        rearLight.GetComponent<Renderer>().material = (on == false ? lightOffMaterialInst : lightOnMaterialInst);
        if (on) foreach (GameObject rls in rearLightSprite)
                rls.SetActive(true);
        else foreach (GameObject rls in rearLightSprite)
                rls.SetActive(false);
    }

    public void StopMove(bool on)
    {
        stopLight.GetComponent<Renderer>().material = (on == false ? lightOffMaterialInst : lightOnMaterialInst);
        if (on) foreach (GameObject rls in stopLightSprite)
                rls.SetActive(true);
        else foreach (GameObject rls in stopLightSprite)
                rls.SetActive(false);
    }

    /// <summary>
    /// Headlight toggle that also switches both spotlights and retints its button.
    /// </summary>
    public void FrontLight()
    {
        frontLightOn = !frontLightOn;
        if (frontLightOn)
        {
            frontLight.GetComponent<Renderer>().material = lightOnMaterialInst;
            spotlight1.SetActive(true);
            spotlight2.SetActive(true);
            btnFrontLight.color = frontLightColor;
            SetBtnAlpha(btnFrontLight, alphaBtnOn);
        }
        else
        {
            frontLight.GetComponent<Renderer>().material = lightOffMaterialInst;
            spotlight1.SetActive(false);
            spotlight2.SetActive(false);
            btnFrontLight.color = Color.white;
            SetBtnAlpha(btnFrontLight, alphaBtnOff);
        }
    }

    public void Horn()
    {
        GetComponent<AudioSource>().Play();
    }

    void SetBtnAlpha(Image img, float alphaBtn)
    {
        // Color is a struct, so a copy is edited and assigned back; RGB stays and only alpha
        // changes.
        Color tmpColor = img.color;
        tmpColor.a = alphaBtn;
        img.color = tmpColor;
    }
}
