using System.Collections;
using UnityEngine;

/// <summary>
/// The hunt's animals and the points, its children, where a collected animal comes back.
/// </summary>
public class SpawnPoints : MonoBehaviour
{
    public Transform[] animalList;

    // Delay before the deceased animal appears
    private WaitForSeconds resurrectionDelay = new WaitForSeconds(5.0f);

    public Vector3 GetFarSpawnPoint(Transform player)
    {
        Transform far = transform.GetChild(0);
        foreach (Transform point in transform)
        {
            if ((point.position - player.position).sqrMagnitude > (far.position - player.position).sqrMagnitude)
            {
                far = point;
            }
        }
        return far.position;
    }

    IEnumerator Resurrection(GameObject animal)
    {
        yield return resurrectionDelay;

        animal.SetActive(true);
        animal.GetComponent<Enemy2>().Resurrection();
    }
}
