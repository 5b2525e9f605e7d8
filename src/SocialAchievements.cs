/*
 * MonoBehaviour whose OnEnable and OnDisable hooks have empty bodies, so attaching it has no
 * effect.
 */
using UnityEngine;

public class SocialAchievements : MonoBehaviour {
    void OnEnable()
    {
    }
    void OnDisable()
    {
    }
}
