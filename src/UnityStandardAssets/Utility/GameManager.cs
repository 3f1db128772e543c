/*
 * Sets up a race scene from the choices held in MenuManager's static fields, then handles the
 * pause, resume, restart, next-stage and main-menu buttons. Start picks one of four skyboxes at
 * random and turns on the chosen car and stage. It then hands off to a coroutine that runs the
 * intro camera and lights sequence. Pause and Resume share Time.timeScale and AudioListener.volume
 * with the other handlers, and Restart and Next set both back to 1 before the scene changes.
 * Static fields outlive scene loads, so Awake and Start reset isSplashShow and watched each time
 * the scene opens.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;



namespace UnityStandardAssets.Utility
{

    public class GameManager : MonoBehaviour
    {
        /// <summary>
        /// Static flag that Pause sets to 1; as a static it keeps its value across scene reloads.
        /// </summary>
        public static int CheckPause = 0;

        public GameObject StartUpLights;

        public GameObject NitroButton;
        public GameObject GamePanal;
        public GameObject PausePanal;
        public GameObject CompletePanal;
        public GameObject FailPanal;
        public GameObject MainCamera;
        public GameObject StartUpCamera;


        /// <summary>
        /// Start turns on the stage object whose number equals MenuManager.CheckStage, for values 1
        /// through 20.
        /// </summary>
        public GameObject Stage1;
        public GameObject Stage2;
        public GameObject Stage3;
        public GameObject Stage4;
        public GameObject Stage5;
        public GameObject Stage6;
        public GameObject Stage7;
        public GameObject Stage8;
        public GameObject Stage9;
        public GameObject Stage10;
        public GameObject Stage11;
		public GameObject Stage12;
		public GameObject Stage13;
		public GameObject Stage14;
		public GameObject Stage15;
		public GameObject Stage16;
		public GameObject Stage17;
		public GameObject Stage18;
		public GameObject Stage19;
		public GameObject Stage20;

		/// <summary>
		/// Start picks one of these from MenuManager.CheckCarSelection; Car1 is the only car that
		/// runs with the nitro button hidden.
		/// </summary>
		public GameObject Car1;
        public GameObject Car2;
        public GameObject Car3;
        public GameObject Car4;
        public GameObject Car5;

        public static int CheckNext;

        /// <summary>
        /// Start fills this with every active object tagged watchvideo at that moment.
        /// </summary>
        public GameObject[] resume;

        /// <summary>
        /// Static flag set by watchvideo and cleared in Start, so each fresh load of the scene
        /// begins with it false.
        /// </summary>
        public static bool watched;

        /// <summary>
        /// Needs at least four entries, because Start indexes sky[0] to sky[3].
        /// </summary>
        public Material[] sky;

        public static bool isSplashShow;


        /// <summary>
        /// Runs before Start and clears the flag that MainMenu sets to true before leaving the
        /// scene.
        /// </summary>
        private void Awake()
        {
            isSplashShow = false;
        }

        private void Update()
        {
        }

        void Start()
        {
            watched = false;

            resume = GameObject.FindGameObjectsWithTag("watchvideo");

            // Integer Random.Range excludes its upper bound, so this gives 1 to 4, one value for
            // each skybox branch below.
            int randomSky = Random.Range(1, 5);


            if (randomSky == 1)
            {
                RenderSettings.skybox = sky[0];
            }

            if (randomSky == 2)
            {
                RenderSettings.skybox = sky[1];
            }

            if (randomSky == 3)
            {
                RenderSettings.skybox = sky[2];
            }

            if (randomSky == 4)
            {
                RenderSettings.skybox = sky[3];
            }

            // Every car is switched off first so that only the selected one is on afterwards. A
            // selection outside 1 to 5 leaves no car active and the nitro button unchanged.
            Car1.SetActive(false);
            Car2.SetActive(false);
            Car3.SetActive(false);
            Car4.SetActive(false);
            Car5.SetActive(false);

            // Restores full volume, which Pause and MainMenu set to 0.
            AudioListener.volume = 1;
            GamePanal.SetActive(true);
            PausePanal.SetActive(false);
            CompletePanal.SetActive(false);
            FailPanal.SetActive(false);


            if (MenuManager.CheckCarSelection == 1)
            {
                Car1.SetActive(true);
                NitroButton.SetActive(false);
            }

            if (MenuManager.CheckCarSelection == 2)
            {
                Car2.SetActive(true);
                NitroButton.SetActive(true);
            }

            if (MenuManager.CheckCarSelection == 3)
            {
                Car3.SetActive(true);
                NitroButton.SetActive(true);
            }

            if (MenuManager.CheckCarSelection == 4)
            {
                Car4.SetActive(true);
                NitroButton.SetActive(true);
            }

            if (MenuManager.CheckCarSelection == 5)
            {
                Car5.SetActive(true);
                NitroButton.SetActive(true);
            }

            //****STAGE SELECTION

            Stage1.SetActive(false);
            Stage2.SetActive(false);
            Stage3.SetActive(false);
            Stage4.SetActive(false);
            Stage5.SetActive(false);
            Stage6.SetActive(false);
            Stage7.SetActive(false);
            Stage8.SetActive(false);
            Stage9.SetActive(false);
            Stage10.SetActive(false);
            Stage11.SetActive(false);
			Stage12.SetActive(false);
			Stage13.SetActive(false);
			Stage14.SetActive(false);
			Stage15.SetActive(false);


			// Turns on the stage that matches CheckStage. For example, CheckStage 7 activates
			// Stage7, and a value outside 1 to 20 activates none.
			if (MenuManager.CheckStage == 1)
            {
                Stage1.SetActive(true);
            }

            if (MenuManager.CheckStage == 2)
            {
                Stage2.SetActive(true);
            }

            if (MenuManager.CheckStage == 3)
            {
                Stage3.SetActive(true);
            }

            if (MenuManager.CheckStage == 4)
            {
                Stage4.SetActive(true);
            }

            if (MenuManager.CheckStage == 5)
            {
                Stage5.SetActive(true);
            }

            if (MenuManager.CheckStage == 6)
            {
                Stage6.SetActive(true);
            }

            if (MenuManager.CheckStage == 7)
            {
                Stage7.SetActive(true);
            }

            if (MenuManager.CheckStage == 8)
            {
                Stage8.SetActive(true);
            }

            if (MenuManager.CheckStage == 9)
            {
                Stage9.SetActive(true);
            }

            if (MenuManager.CheckStage == 10)
            {
                Stage10.SetActive(true);
            }

            if (MenuManager.CheckStage == 11)
            {
                Stage11.SetActive(true);
            }

			if (MenuManager.CheckStage == 12)
			{
				Stage12.SetActive(true);
			}

            if (MenuManager.CheckStage == 13)
            {
				Stage13.SetActive(true);
            }

            if (MenuManager.CheckStage == 14)
            {
				Stage14.SetActive(true);
            }

            if (MenuManager.CheckStage == 15)
            {
				Stage15.SetActive(true);
            }

            if (MenuManager.CheckStage == 16)
            {
				Stage16.SetActive(true);
			}

			if (MenuManager.CheckStage == 17)
			{
				Stage17.SetActive(true);
			}

			if (MenuManager.CheckStage == 18)
			{
				Stage18.SetActive(true);
			}

			if (MenuManager.CheckStage == 19)
			{
				Stage19.SetActive(true);
			}

			if (MenuManager.CheckStage == 20)
			{
				Stage20.SetActive(true);
			}

			// Hides the game panel and shows the intro lights through the start-up camera until
			// the coroutine below restores the normal view.
			GamePanal.SetActive(false);
            StartUpLights.SetActive(true);
            MainCamera.SetActive(false);
            StartUpCamera.SetActive(true);

            StartCoroutine(SwitchOffStartUpLights());
        }


        /// <summary>
        /// Measured from Start, the main camera replaces the start-up camera at 3 s, the game panel
        /// appears at 6.5 s and the start-up lights go off at 33 s. WaitForSeconds counts scaled
        /// time, so a pause that sets timeScale to 0.02 stretches these waits fifty-fold.
        /// </summary>
        IEnumerator SwitchOffStartUpLights()
        {

            yield return new WaitForSeconds(3.0f);
            MainCamera.SetActive(true);
            StartUpCamera.SetActive(false);
            yield return new WaitForSeconds(3.5f);
            GamePanal.SetActive(true);
            yield return new WaitForSeconds(26.5f);
            StartUpLights.SetActive(false);

        }

        public void Pause()
        {
            Android_Unity_Ads.ChaPing_Id = 1000;
            Android_Unity_Ads.ChaPingShow();
            AudioListener.volume = 0;
            GamePanal.SetActive(false);
            PausePanal.SetActive(true);
            CheckPause = 1;
            // Started by name so that Resume can stop it with the same string.
            StartCoroutine("DoSlow");
        }

        /// <summary>
        /// Waits one second of scaled time, then slows the game to 2 percent speed instead of
        /// freezing it.
        /// </summary>
        IEnumerator DoSlow()
        {
            yield return new WaitForSeconds(1.0f);
            Time.timeScale = 0.02f;

        }

        public void Resume()
        {
            AudioListener.volume = 1;
            GamePanal.SetActive(true);
            PausePanal.SetActive(false);
            // A DoSlow still pending from a Pause within the last second is stopped.
            StopCoroutine("DoSlow");
            // Restores normal speed whether or not DoSlow had already fired.
            Time.timeScale = 1;
        }

        public void Restart()
        {
            // Speed and volume are reset before the load so that the reloaded scene starts
            // unpaused and audible.
            AudioListener.volume = 1;
            Time.timeScale = 1;
            Application.LoadLevel(2);
            GamePanal.SetActive(true);
            PausePanal.SetActive(false);
            CompletePanal.SetActive(false);
            FailPanal.SetActive(false);
        }

        public void watchvideo()
        {
            watched = true;
        }


        public void Next()
        {
            // CheckStage is static, so the reloaded scene reads the new value in Start.
            MenuManager.CheckStage += 1;

            // timeScale is reset first so that the four-second Invoke below counts normal-speed
            // seconds instead of slowed ones.
            Time.timeScale = 1;
            AudioListener.volume = 1;

            // 21 means stage 20 has just been finished, and the Loading scene is then loaded.
            if (MenuManager.CheckStage == 21)
            {
                Application.LoadLevel("Loading");
            }

            // After four seconds, Restart reloads scene 2, which builds the stage from the
            // advanced CheckStage.
            Invoke("Restart", 4.0f);
            
        }

        public void MainMenu()
        {
            AudioListener.volume = 0;
            Time.timeScale = 1;
            // These statics keep their values through the load of the Loading scene.
            isSplashShow = true;
            CheckNext = 1;

            Application.LoadLevel("Loading");
        }

    }
}
