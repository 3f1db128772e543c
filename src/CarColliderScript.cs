/*
 * Reacts to what the car touches. The helicopter-tagged triggers set CheckHeliActive, which a
 * coroutine clears later. A GameOver trigger swaps the game panel for the fail panel, mutes all
 * audio and slows time. Hitting a DrumStoper1 collider deactivates DrumStoper.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class CarColliderScript : MonoBehaviour
{
    public GameObject DrumStoper;
    int CheckHeliActive = 0;
    bool once = false;
    public GameObject GamePanal;
    public GameObject FailPanal;

    void Start()
    {
        

    }

    void Update()
    {
		
    }
    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "HeliCopterActivator")
        {
            print("HeliCopter Actvated . . .");
            CheckHeliActive = 1;
            StartCoroutine(ResetHeliActive());
        }
        if(col.gameObject.tag == "StillHeli")
        {
            CheckHeliActive = 2;
            StartCoroutine(ResetHeliActive());

        }
		if (col.gameObject.tag == "GameOver")
		{
			GamePanal.SetActive(false);
			AudioListener.volume = 0;
			FailPanal.SetActive(true);
			// Time is slowed to 2 percent rather than stopped, so scaled-time effects still
			// advance slowly behind the fail panel.
			Time.timeScale = 0.02f;

		}

    }
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "DrumStoper1")
        {
            DrumStoper.SetActive(false);
        }

    }


    /// <summary>
    /// A value of 2 is cleared after 1 second and any other value after 15. WaitForSeconds counts
    /// scaled time, so after GameOver these waits last much longer in real time.
    /// </summary>
    IEnumerator ResetHeliActive()
    {
        if(CheckHeliActive == 2)
        {
            yield return new WaitForSeconds(1f);
            CheckHeliActive = 0;
        }
        else
        {
            yield return new WaitForSeconds(15f);
            CheckHeliActive = 0;
        }
      
    }
}
