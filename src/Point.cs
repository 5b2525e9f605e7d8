/*
 * A component whose constructor, Start and Update are all empty.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Point : MonoBehaviour
{

    public Point()
    {
    }


  void Start()
  {
    
   }



    void Update()
    {
       
    }
}
