/*
 * Plays jazsound while a Player-tagged collider is inside this trigger and stops it when that
 * collider leaves.
 */
using UnityEngine;

public class Jahazsound : MonoBehaviour {
    public AudioSource jazsound;
    // Use this for initialization
    void Start()
    {
    }
	// Update is called once per frame
	void Update () {

    }
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {

            jazsound.Play();
          
        }

    }
   public void OnTriggerStay(Collider other)
    {
        // Restarts the sound if it ends while the player is still inside, so it repeats without
        // relying on the clip's loop setting.
        if (other.gameObject.tag == "Player" && !jazsound.isPlaying)
        {
            jazsound.Play();

        }

    }
   public void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {

            jazsound.Stop();
        }

    }
}
