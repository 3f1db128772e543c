using UnityEngine;

public class Set1000 : MonoBehaviour {



	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnEnable()
	{
		// The id must be set before ChaPingShow runs, on every enable.
		Android_Unity_Ads.ChaPing_Id = 1000;
		Android_Unity_Ads.ChaPingShow();
	}
	
}
