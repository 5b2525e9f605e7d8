/*
 * Shows this object on the minimap. OnEnable starts a coroutine only if a MiniMap exists, and that
 * coroutine spawns the icons after one second. Every third frame, Update measures the distance to
 * whichever player transform GameController2 says is active. Nearby, the near icon sits above the
 * object. Farther out, the far icon sits at the minimap edge and points toward the player. Beyond
 * maxDistance, both icons are hidden. OnDead removes the icons and stops updates.
 */
using UnityEngine;
using System.Collections;

public class EnemyIcon : MonoBehaviour
{
    public GameObject iconPrefabFar;
    public GameObject iconPrefabNear;
    private Transform m_transform;
    private Transform m_transformIndicatorFar;
    private Transform m_transformIndicatorNear;
    MiniMap miniMap;
    private GameObject indicatorFar;
    private GameObject indicatorNear;
    /// <summary>
    /// With both distances left at 0, every distance falls into the last branch of Update, so both
    /// icons stay hidden.
    /// </summary>
    public float objectsDistance = 0;
    public float maxDistance = 0;
    int counter;

    private Vector3 m_transformIndicatorNearPositionVector3;
    Vector3 actualDirection;
    Vector3 actualPosition;
    void OnEnable()
    {
        try
        {
            miniMap = FindObjectOfType<MiniMap>();
        }
        catch
        {
        }
        if (miniMap)
        {
            StartCoroutine("ShowIcon");
        }
        else
        {
            // Without a MiniMap, this component removes itself and no icons are ever spawned.
            Destroy(this);
        }
        m_transform = transform;
    }

    IEnumerator ShowIcon()
    {
        yield return new WaitForSeconds(1);
        indicatorNear = Instantiate(iconPrefabNear, Vector3.zero, Quaternion.identity);
        m_transformIndicatorNear = indicatorNear.transform;
        // The far icon is optional, so every later use first checks indicatorFar.
        if (iconPrefabFar)
        {
            indicatorFar = Instantiate(iconPrefabFar, Vector3.zero, Quaternion.identity);
            m_transformIndicatorFar = indicatorFar.transform;
        }



    }
    public void OnDead()
    {
        if (indicatorFar)
        {
            Destroy(indicatorFar);
        }
        Destroy(indicatorNear);
        // Disabling the component stops Update from touching the destroyed icons.
        this.enabled = false;
    }
    void Update()
    {
        if (!miniMap)
        {
            return;
        }
        if (!indicatorNear)
        {
            return;
        }
        // Frames 1 and 2 return early, frame 3 runs, and counter resets to 0 at the end, so
        // placement happens every third frame.
        counter++;
        if (counter <= 2)
        {
            return;
        }
        Transform playerTransform = null;
        Transform playerIndicatorTransform = null;

        if (GameController2.Instance.playerInCar)
        {
            playerTransform = miniMap.playerCarTransform;
            playerIndicatorTransform = miniMap.playerCarIndicatorTransformNear;
        }
        else
        {
            playerTransform = miniMap.playerFpsTransform;
            playerIndicatorTransform = miniMap.playerFpsIndicatorTransform;
        }
        // Compares squared values to avoid a square root: with objectsDistance 50, the near test
        // is distanceSquared < 2500.
        float distanceSquared = (m_transform.position - playerTransform.position).sqrMagnitude;
        if (distanceSquared < objectsDistance * objectsDistance)
        {
            if (indicatorFar)
            {
                m_transformIndicatorFar.gameObject.SetActive(false);
            }
            m_transformIndicatorNear.gameObject.SetActive(true);
            m_transformIndicatorNearPositionVector3.x = m_transform.position.x;
            // Fixed height 250, with x rotation 90 so the icon lies flat and faces down.
            m_transformIndicatorNearPositionVector3.y = 250;
            m_transformIndicatorNearPositionVector3.z = m_transform.position.z;
            m_transformIndicatorNear.position = m_transformIndicatorNearPositionVector3;
            m_transformIndicatorNear.rotation = Quaternion.Euler(90, m_transformIndicatorNear.eulerAngles.y, m_transformIndicatorNear.eulerAngles.z);



        }
        else if (distanceSquared < maxDistance * maxDistance)
        {
            if (indicatorFar)
            {
                m_transformIndicatorFar.gameObject.SetActive(true);
            }
            m_transformIndicatorNear.gameObject.SetActive(false);
            actualDirection = (m_transform.position - playerTransform.position).normalized;
            // With the player indicator at (0, y, 0), objectsDistance 50 and the object due east,
            // the far icon lands at (50, y, 0), level with the indicator.
            actualPosition = playerIndicatorTransform.position + (objectsDistance * actualDirection);
            actualPosition.y = playerIndicatorTransform.position.y;
            if (indicatorFar)
            {
                m_transformIndicatorFar.position = actualPosition;

                m_transformIndicatorFar.LookAt(playerIndicatorTransform);
            }
        }
        else
        {
            if (indicatorFar)
            {
                m_transformIndicatorFar.gameObject.SetActive(false);
            }
            m_transformIndicatorNear.gameObject.SetActive(false);
        }


        counter = 0;
    }

}
