using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MenuCarRotating : MonoBehaviour {

	int checkwait;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// This starts a new coroutine every frame. Rotation begins once the first one ends, half a
		// second in, and then runs at 30 degrees a second around Y.
		StartCoroutine(WaitPlease());
		if (checkwait == 1)
		{
			gameObject.transform.Rotate(0f, 30 * Time.deltaTime, 0f);
		}
	}

	IEnumerator WaitPlease()
	{
		yield return new WaitForSeconds(.5f);
		checkwait = 1;

	}
}
