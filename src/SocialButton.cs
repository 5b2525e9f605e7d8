/*
 * Component whose Awake has an empty body, so it adds no behaviour to its GameObject.
 */
using UnityEngine;

public class SocialButton : MonoBehaviour {
    void Awake()
    {
    }
}
