using UnityEngine;

public class rotatewhip : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Two degrees per frame about x; at 60 fps that is 120 per second.
		transform.Rotate(Vector3.right *2);
	}
}
