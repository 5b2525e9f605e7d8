using UnityEngine;
using System;

public class GameCarList : MonoBehaviour {

    public Transform[] carList;
    private Transform carStartPointT;
    private Transform autoCamT;
    private int currentCar;

    void Awake()
    {       
        InitGO();

        if (PlayerPrefs.HasKey("SelectedCarIndex"))
        {
            currentCar = PlayerPrefs.GetInt("SelectedCarIndex");
        } 

        carList = new Transform[transform.childCount];

        int i = 0;
        foreach (Transform car in transform)
        {
            carList[i] = car;            
            if (i != currentCar)
            {
                car.gameObject.SetActive(false);
            }
            i++;
        }        

        if(carStartPointT)
        {
            // add car to be driven
            carList[currentCar].transform.position = carStartPointT.position;
            carList[currentCar].transform.rotation = carStartPointT.rotation;

            // set selected car as player for free ride GameController - cars can be changed in GameCarList
            GameObject.FindGameObjectWithTag("MAIN").GetComponent<GameController>().SetPlayerCar(carList[currentCar]);
        }  
    }

    private void InitGO()
    {
        try
        {
            carStartPointT = GameObject.Find("StartPoint").transform;
        }
        catch
        {
            Debug.LogWarning("GameObject StartPoint not found. This is NO GOOD !");
        }

        try
        {
            autoCamT = GameObject.Find("Camera").transform;
        }
        catch
        {
            Debug.LogWarning("GameObject Multipurpose Camera Rig not found. This is NO GOOD !");
        }
    }

    private void LoadPlayerCar()
    {
        // if player has saved data
        string hash = null;
        string storedChecksum = null;
        string verifyField = Utilities.playerCarVerifyField;

        if (PlayerPrefs.HasKey("playerCar"))
        {
            currentCar = PlayerPrefs.GetInt("playerCar");
            storedChecksum = Utilities.Md5Sum(currentCar + string.Empty);
        }

        // load actual player character from settings
        if (PlayerPrefs.HasKey(verifyField))
        {
            hash = PlayerPrefs.GetString(verifyField);
        }

        // if we have player data AND
        // if stored checksum is not same as our hash based on currentCar: default player onLoad is player 0
        // or if current character is greater than number of player prefabs in the list: default player is number 0
        if ((storedChecksum != null && !storedChecksum.Equals(hash)) || currentCar >= carList.Length)
        {
            currentCar = 0;
            PlayerPrefs.SetInt("playerCar", currentCar);
            PlayerPrefs.SetString(verifyField, Utilities.Md5Sum(currentCar + string.Empty));
        }
    }
}
