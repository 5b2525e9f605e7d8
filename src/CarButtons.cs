/*
 * UI handlers that forward each press to the CarLights on the player car, which is read once at
 * Start from the GameController on this object.
 */
using UnityEngine;

public class CarButtons : MonoBehaviour
{
    private GameObject curCar;
    // Use this for initialization
    void Start()
    {
        // Cached once, so a car that replaces it later is not followed.
        curCar = GetComponent<GameController>().playerCar;
    }

    public void OnBtnOnLeftLight()
    {
        curCar.GetComponent<CarLights>().OnLeftLight();
    }

    public void OnBtnOnRightLight()
    {
        curCar.GetComponent<CarLights>().OnRightLight();
    }

    public void OnBtnEmergencyLight()
    {
        curCar.GetComponent<CarLights>().EmergencyLight();
    }

    public void OnBtnOffLeftRightLight()
    {
        curCar.GetComponent<CarLights>().OffLeftRightLight();
    }

    public void OnBtnFrontLight()
    {
        curCar.GetComponent<CarLights>().FrontLight();
    }

    public void OnBtnHorn()
    {
        curCar.GetComponent<CarLights>().Horn();
    }
}
