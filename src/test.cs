using UnityEngine;

public class test : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		int temp =  10000; 

		string strToHash = temp + string.Empty;
		Debug.Log(Utilities.Md5Sum(strToHash));
	}
}
