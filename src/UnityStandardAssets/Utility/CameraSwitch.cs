/*
 * Picks the player's car when the scene starts. MenuManager.CheckCarSelection, from 1 to 5,
 * decides which car controller stays enabled, and the other four are disabled. The matching car's
 * transform becomes both MainCam.playerCar and the target of the RCC_CameraOrbit on RCCCam. Any
 * other value changes nothing, so the controllers and cameras keep their scene settings.
 */
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class CameraSwitch: MonoBehaviour
    {
		public RCC_Camera MainCam;
		public GameObject RCCCam;

        public RCC_CarControllerV3 Car1;
        public RCC_CarControllerV3 Car2;
        public RCC_CarControllerV3 Car3;
        public RCC_CarControllerV3 Car4;
        public RCC_CarControllerV3 Car5;


        /// <summary>
        /// The tests check one value against distinct numbers, so at most one block runs. For
        /// example, a selection of 3 leaves only Car3 enabled.
        /// </summary>
        void Start()
        {
            if (MenuManager.CheckCarSelection == 1)
            {
                Car1.enabled = true;
                Car2.enabled = false;
                Car3.enabled = false;
                Car4.enabled = false;
                Car5.enabled = false;

				MainCam.playerCar = Car1.transform;
				// RCCCam must carry an RCC_CameraOrbit. Otherwise GetComponent returns null and
				// setting target throws a NullReferenceException.
				RCCCam.GetComponent<RCC_CameraOrbit> ().target = Car1.transform;


            }

            if (MenuManager.CheckCarSelection == 2)
            {
                Car1.enabled = false;
                Car2.enabled = true;
                Car3.enabled = false;
                Car4.enabled = false;
                Car5.enabled = false;
				RCCCam.GetComponent<RCC_CameraOrbit> ().target = Car2.transform;
				MainCam.playerCar = Car2.transform;
		
			}

            if (MenuManager.CheckCarSelection == 3)
            {
                Car1.enabled = false;
                Car2.enabled = false;
                Car3.enabled = true;
                Car4.enabled = false;
                Car5.enabled = false;
				RCCCam.GetComponent<RCC_CameraOrbit> ().target = Car3.transform;
				MainCam.playerCar = Car3.transform;
			
			}

            if (MenuManager.CheckCarSelection == 4)
            {
                Car1.enabled = false;
                Car2.enabled = false;
                Car3.enabled = false;
                Car4.enabled = true;
                Car5.enabled = false;
				RCCCam.GetComponent<RCC_CameraOrbit> ().target = Car4.transform;
				MainCam.playerCar = Car4.transform;
	
			}
            if (MenuManager.CheckCarSelection == 5)
            {
                Car1.enabled = false;
                Car2.enabled = false;
                Car3.enabled = false;
                Car4.enabled = false;
                Car5.enabled = true;
				RCCCam.GetComponent<RCC_CameraOrbit> ().target = Car5.transform;
				MainCam.playerCar = Car5.transform;

			}

        }
    }
}
