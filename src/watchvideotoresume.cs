using UnityEngine;
using System.Collections;

public class watchvideotoresume : MonoBehaviour {
    GameObject postorestart;
    public GameObject LevelFail;
    public GameObject GamePanal;
    public GameObject Liberate;
    public GameObject Rain;
    public GameObject Snow;
    Vector3 startPosition;
    Quaternion startRotation;
    // Use this for initialization
    void Start () {
        // The resume point until a checkpoint is touched.
        startPosition = transform.position;
        startRotation = transform.rotation;
    }
	
	// Update is called once per frame
	void Update () {
      
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "watchvideo")
        {
            // Remembers the last checkpoint touched; postorestart stays null until one is hit.
            postorestart = other.gameObject;
			  Liberate.SetActive(true);
			StartCoroutine("StopLiberate");
        }
    }

    public void restart()
    {
        // Kinematic for half a second so physics does not move the car while it is placed.
        gameObject.GetComponent<Rigidbody>().isKinematic = true;



            StartCoroutine("StopKinematic");
        
        // Back to the last checkpoint, or to the start while none has been touched.
        gameObject.transform.position = postorestart != null ? postorestart.transform.position : startPosition;
        gameObject.transform.rotation = postorestart != null ? postorestart.transform.rotation : startRotation;
        LevelFail.SetActive(false);
        GamePanal.SetActive(true);
        // Sets time scale and volume back to 1 whatever they were before.
        Time.timeScale = 1;
        AudioListener.volume = 1;
    
    }
   
   IEnumerator StopLiberate()
	{
        yield return new WaitForSeconds(3);
        Liberate.SetActive(false);
    }



    IEnumerator StopKinematic()
    {
        yield return new WaitForSeconds(0.5f);
     this.gameObject.GetComponent<Rigidbody>().isKinematic = false;
    }
}
