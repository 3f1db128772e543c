/*
 * On a Player-tagged trigger contact, hides this object's mesh and the cylindr object, shows next,
 * and plays one of two clips chosen once in Start.
 */
using UnityEngine;

public class Checkonoff : MonoBehaviour {
    public AudioSource check;
    public AudioClip check1, check2;
    private int rand; 
  public  GameObject next;
    public GameObject cylindr;
    // Use this for initialization
    void Start () {
       
           // The integer overload of Range excludes its max, so rand is 0 or 1 and one of the two
           // clips always plays.
           rand = Random.Range(0, 2);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
   public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            gameObject.GetComponent<MeshRenderer>().enabled = false;
            cylindr.SetActive(false);
            next.SetActive(true);
            if (rand == 0)
            {
                check.PlayOneShot(check1, 1f);
            }
            else if(rand==1)
            {
                check.PlayOneShot(check2, 1f);
            }
           
        }
    }
}
