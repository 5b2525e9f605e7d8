/*
 * Moves a top-down minimap camera and the player markers to follow whichever body the player
 * controls, reading the driving state from GameController2. The markers sit at height 300 and the
 * camera at 600, and both face straight down, turned to the player's heading. On foot, the car is
 * shown by a near marker at its real spot when it is within carDistance. Otherwise a far marker is
 * placed carDistance from the on-foot marker, in the car's direction, and serves as an edge
 * pointer.
 */
using UnityEngine;

public class MiniMap : MonoBehaviour {

 public Transform playerFpsIndicatorTransform;
 public Transform playerCarIndicatorTransformNear;
 public Transform playerCarIndicatorTransformFar;
 [HideInInspector] public Transform playerFpsTransform;
 [HideInInspector] public Transform playerCarTransform;
 public Transform miniMapCamera;
 public float carDistance;

 private Vector3 playerCarIndicatorTransformNearPositionVector3, playerFpsIndicatorTransformPositionVector3, miniMapCameraPositionVector3, actualDirection, actualPosition;

 private void Start()
 {
        // The first child of the on-foot player is tracked, so its position and heading drive the
        // minimap rather than the root's.
        playerFpsTransform = GameController2.Instance.playerFirstPerson.transform.GetChild(0);
        playerCarTransform = GameController2.Instance.playerCar.transform;
 }

 private void Update()
 {
  if (GameController2.Instance.playerInCar)
   {
    playerFpsIndicatorTransform.gameObject.SetActive(false);

    playerCarIndicatorTransformNearPositionVector3.x = playerCarTransform.position.x;
    playerCarIndicatorTransformNearPositionVector3.y = 300;
    playerCarIndicatorTransformNearPositionVector3.z = playerCarTransform.position.z;
    playerCarIndicatorTransformNear.position = playerCarIndicatorTransformNearPositionVector3;
    // An X angle of 90 lays the marker flat and facing down, and Y copies the car's heading.
    playerCarIndicatorTransformNear.rotation = Quaternion.Euler(90, playerCarTransform.eulerAngles.y, 0);

    miniMapCameraPositionVector3.x = playerCarTransform.position.x;
    miniMapCameraPositionVector3.y = 600;
    miniMapCameraPositionVector3.z = playerCarTransform.position.z;
    miniMapCamera.position = miniMapCameraPositionVector3;
    miniMapCamera.rotation = Quaternion.Euler(90, playerCarTransform.eulerAngles.y, 0);
   }
  else
   {
    playerFpsIndicatorTransform.gameObject.SetActive(true);

    playerFpsIndicatorTransformPositionVector3.x = playerFpsTransform.position.x;
    playerFpsIndicatorTransformPositionVector3.y = 300;
    playerFpsIndicatorTransformPositionVector3.z = playerFpsTransform.position.z;
    playerFpsIndicatorTransform.position = playerFpsIndicatorTransformPositionVector3;
    playerFpsIndicatorTransform.rotation = Quaternion.Euler(90, playerFpsTransform.eulerAngles.y, 0);

    miniMapCameraPositionVector3.x = playerFpsTransform.position.x;
    miniMapCameraPositionVector3.y = 600;
    miniMapCameraPositionVector3.z = playerFpsTransform.position.z;
    miniMapCamera.position = miniMapCameraPositionVector3;
    miniMapCamera.rotation = Quaternion.Euler(90, playerFpsTransform.eulerAngles.y, 0);

    // Squared lengths avoid a square root, so with carDistance 50 the squared distance is compared
    // against 2500.
    if ((playerCarTransform.position - playerFpsTransform.position).sqrMagnitude < carDistance * carDistance)
     {
      playerCarIndicatorTransformFar.gameObject.SetActive(false);
      playerCarIndicatorTransformNear.gameObject.SetActive(true);
     }
    else
     {
      playerCarIndicatorTransformFar.gameObject.SetActive(true);
      playerCarIndicatorTransformNear.gameObject.SetActive(false);

      actualDirection = (playerCarTransform.position - playerFpsTransform.position).normalized;
      // With carDistance 50 and the car 200 units east, the direction is (1,0,0), so the far
      // marker sits 50 units east of the on-foot marker at the same height.
      actualPosition = playerFpsIndicatorTransform.position + carDistance * actualDirection;
      actualPosition.y = playerFpsIndicatorTransform.position.y;

            playerCarIndicatorTransformFar.position = actualPosition;
            playerCarIndicatorTransformFar.LookAt(playerFpsIndicatorTransform);
            // LookAt points the marker's forward axis at the on-foot marker, and the extra 90
            // degrees about X lays it flat while it keeps pointing there.
            playerCarIndicatorTransformFar.Rotate(90, 0, 0);
     }
   }
 }
}
