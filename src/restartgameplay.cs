using UnityEngine;
using System.Collections;

public class restartgameplay : MonoBehaviour {
    public GameObject Car;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void Watchvideo()
    {

        // Looks up the Player-tagged car each call; it needs a watchvideotoresume component.
        Car = GameObject.FindGameObjectWithTag("Player");
 Car.GetComponent<watchvideotoresume>().restart();
    }
    IEnumerator GetTag()
    {
        print("before");
        yield return new WaitForSeconds(4);
        print("after");

    }
}
