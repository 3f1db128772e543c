/*
 * A Player-tagged collider entering this trigger switches cameras and slows time to 0.2;
 * RestoreSpeed undoes both.
 */
using UnityEngine;
using System.Collections;

public class slowdown : MonoBehaviour {
	public GameObject Cam;
	public GameObject rcccam;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other)
	{			
		if (other.tag == "Player") 
		{
			Cam.SetActive(true);
			rcccam.SetActive(false);
			Time.timeScale=0.2f;
			StartCoroutine("RestoreSpeed");
			
		}
			
	}
	IEnumerator RestoreSpeed()
	{
		// This wait runs on scaled time, so at timeScale 0.2 it lasts about six real seconds.
		yield return new WaitForSeconds(1.2f);
		Cam.SetActive(false);
		rcccam.SetActive(true);
		Time.timeScale=1;
	}
}
