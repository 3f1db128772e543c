using UnityEngine;

public class rotatelamba : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Adds 100 degrees per second around z, whatever the frame rate.
		gameObject.transform.eulerAngles = new Vector3(gameObject.transform.eulerAngles.x, gameObject.transform.eulerAngles.y, gameObject.transform.eulerAngles.z + Time.deltaTime * 100);
	}
}
