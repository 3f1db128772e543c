using UnityEngine;

/// <summary>
/// Spins the object around its local Y axis.
/// </summary>
public class ThoraRotation : MonoBehaviour {
    public float Speed = 40.0f;
	
	// Update is called once per frame
	void Update () {
        // Multiplying by deltaTime makes Speed degrees per second, so 40 gives one turn in 9
        // seconds.
        gameObject.transform.Rotate(0f, Speed * Time.deltaTime, 0f);
    }
}
