/*
 * Hides TempCar at Start and shows it once a Player-tagged collider enters this trigger; the shown
 * code never hides it again.
 */
using UnityEngine;

public class TempCarShow : MonoBehaviour {
    public GameObject TempCar;
	// Use this for initialization
	void Start () {
        TempCar.SetActive(false);
	}


    private void OnTriggerEnter(Collider col)
    {
        
        if (col.gameObject.tag == "Player")
        {
            TempCar.SetActive(true);
      
        }
    }
}
