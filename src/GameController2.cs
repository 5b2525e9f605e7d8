/*
 * Runs the play session as a single scene-wide instance. It spawns the on-foot player hidden and
 * the selected car at its spawn point, then switches camera, GUI and control between driving and
 * walking through EnterCar and ExitCar, which the E and Q keys also trigger. While the player
 * drives, the hidden on-foot player is kept at the car's exit point, so leaving the car puts them
 * there. The first damage starts a delayed game over that freezes time and shows the statistics
 * panel. It also passes shots to spawned animals and turns rewards into money and a floating
 * message.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class GameController2 : MonoBehaviour
{

 public GameObject playerFirstPersonPrefab;
 public GameObject[] playerCarPrefab;
 public GameObject floatingMessages;
 public GameObject playerCarCamera;
 public Transform carSpawnPoint;
 public SpawnPoints animalSpawnPoints;
 public Stats stats;
 public MusicPlayer musicPlayer;

 [Space(10)]
 [Header("GUI")]
 public GameObject playerCarGui;
 public GameObject playerFpsGui;
 public GameObject damagedGui;
 public GameObject gameOverGui;
 public GameObject statisticPanel;
 public GameObject messagesGUI;
 public GameObject enterCarBtn;
 public GameObject backStatsBtn;

 [HideInInspector] public GameObject playerFirstPerson;
 [HideInInspector] public GameObject playerCar;
 [HideInInspector] public bool playerInCar;

 private Transform exitPoint;
 private RCC_CarControllerV3 playerCarController;
 private bool playerDamaged;
 private WaitForSeconds delay = new WaitForSeconds(2.1f);

 public static GameController2 Instance { get; private set; }

 private void Awake()
 {
  // Time scale is reset to 1 because GameOver leaves it at 0, and a reloaded scene would otherwise
  // stay paused.
  Time.timeScale = 1;

  // A second controller destroys itself before spawning anything, so the first one stays as
  // Instance.
  if (Instance)
  {
   DestroyImmediate(gameObject);
   return;
  }
  else
  {
   Instance = this;
  }

  playerFirstPerson = Instantiate(playerFirstPersonPrefab, Vector3.zero, Quaternion.identity);
  playerFirstPerson.SetActive(false);

  // The stored car index picks the prefab, and index 0 is used when no value has been stored.
  playerCar = Instantiate(playerCarPrefab[PlayerPrefs.GetInt("SelectedCarIndex", 0)], carSpawnPoint.position, carSpawnPoint.rotation);
  playerCar.SetActive(true);
 }

 private void Start()
 {

  playerFpsGui.SetActive(false);
  playerCarGui.SetActive(true);
  // This relies on Awake having already spawned the car, since the exit point, camera target and
  // controller are all read from it here.
  exitPoint = playerCar.GetComponentInChildren<CarEntrance>().transform;

  playerCarCamera.GetComponent<RCC_Camera>().playerCar = playerCar.transform;
  playerCarController = playerCar.GetComponent<RCC_CarControllerV3>();
  playerInCar = true;
 }

 public void EnterCar()
 {
  playerCarCamera.SetActive(true);
  playerFirstPerson.SetActive(false);
  playerCarGui.SetActive(true);
  playerFpsGui.SetActive(false);
  playerCarController.canControl = true;
  playerCarController.StartEngine();
  playerInCar = true;

  if (AdsManager.Instance) AdsManager.Instance.ShowAdsStatic();
 }

 public void ExitCar()
 {      
  playerCarCamera.SetActive(false);
  playerFirstPerson.SetActive(true);
  playerCarGui.SetActive(false);
  playerFpsGui.SetActive(true);
  playerCarController.canControl = false;
  playerCarController.KillEngine();
  playerInCar = false;

   if (AdsManager.Instance) AdsManager.Instance.ShowAdsStatic();
 }

 public void PlayerShoot()
 {
  foreach (Transform animal in animalSpawnPoints.animalList)
   {
    if (animal)
     {
      animal.SendMessage("Shoot", 1000);
     }
   }
 }

 private void Update()
 {
     if (Input.GetKeyUp(KeyCode.Q))
     {
         ExitCar();
     }

     if (Input.GetKeyUp(KeyCode.E))
     {
         EnterCar();
     }
     
     if (playerInCar)
     {
         // The hidden on-foot player is moved to the exit point every frame, so ExitCar shows them
         // beside the car.
         playerFirstPerson.transform.position = exitPoint.position;
     }
 }

 public void PlayerDamaged()
 {
  damagedGui.SetActive(true);

  // Only the first damage starts the game over, and later hits just show the damaged GUI again.
  if (!playerDamaged)
   {
    playerDamaged = true;
    playerFirstPerson.GetComponent<FPSInputController>().SwitchGun();
    StartCoroutine("GameOver");
   }
 }

 private IEnumerator GameOver()
 {
  // The 2.1 second wait runs while time scale is still 1, before it is set to 0 below.
  yield return delay;

  Time.timeScale = 0;
  gameOverGui.SetActive(true);
  statisticPanel.SetActive(true);
  damagedGui.SetActive(false);
  backStatsBtn.SetActive(false);
  HideCrosshairZoom();
  HideFpsControls(true);
 }

 private void HideCrosshairZoom()
 {
  if (playerFirstPerson.GetComponentInChildren<Gun>())
   playerFirstPerson.GetComponentInChildren<Gun>().Active = false;
 }

 public void PlayerReward(int _reward)
 {
  GetComponent<PlayerMoney>().AddMoney(_reward, false);
  ShowFloatingMessage("+" + _reward);

      if (AdsManager.Instance) AdsManager.Instance.ShowAds();
 }

 private void ShowFloatingMessage(string _message)
 {
  // Each message is a new instance placed under the messages GUI, and passing false keeps its
  // local layout instead of its world position.
  GameObject text = Instantiate(floatingMessages, Vector3.zero, Quaternion.identity);
  text.transform.SetParent(messagesGUI.transform, false);
  text.GetComponent<Text>().text = _message;
 }

 public void HideFpsControls(bool hide)
 {
  playerFirstPerson.GetComponent<FPSInputController>().enabled = !hide;
 }
}
