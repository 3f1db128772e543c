/*
 * Toggles the camera on RCCCam between its RCC_CameraOrbit and RCC_Camera components each time
 * change is called.
 */
using UnityEngine;

public class camerachange : MonoBehaviour {
    public GameObject RCCCam;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		
	}

    public void change()
    {



        // Orbit is checked first, so if both are enabled only RCC_Camera stays on; if neither is
        // enabled, nothing changes.
        if (RCCCam.GetComponent<RCC_CameraOrbit>().enabled)
        {
            RCCCam.GetComponent<RCC_CameraOrbit>().enabled = false;
            RCCCam.GetComponent<RCC_Camera>().enabled = true;

        }
        else if (RCCCam.GetComponent<RCC_Camera>().enabled)
        {
            RCCCam.GetComponent<RCC_CameraOrbit>().enabled= true;
            RCCCam.GetComponent<RCC_Camera>().enabled = false;
        }

        else
        {
            
        }


    }
}
