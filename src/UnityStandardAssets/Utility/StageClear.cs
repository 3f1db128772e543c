/*
 * Ends a stage when a Player-tagged collider enters this trigger. It silences the engine of the
 * car chosen by MenuManager.CheckCarSelection and disables the controller on all five cars. It
 * also hides the game panel, adds a stage-dependent coin reward to PlayerPrefs and unlocks the
 * next level key. CompleteStage then sets the static CheckComplete flag and starts PleaseWait,
 * which swaps to the secondary cameras and freezes the cars after one second, then mutes audio and
 * shows the complete panel four seconds later. Start must have hidden the secondary cameras and
 * Atishbazi objects first so they appear only at the end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

namespace UnityStandardAssets.Utility
{
    public class StageClear : MonoBehaviour
    {
        /// <summary>
        /// Static, so it is shared by every instance and survives this object. It is set to 1 on
        /// completion and is never reset here.
        /// </summary>
        public static int CheckComplete= 0;
        public GameObject Car1;
        public GameObject MainCamera, SecondaryCamera, Atishbazi;
        public GameObject SecondaryCamera2,SecondaryCamera3, SecondaryCamera4, SecondaryCamera5;
        public GameObject Atishbazi2, Atishbazi3, Atishbazi4, Atishbazi5;
        public GameObject Car2, Car3, Car4, Car5;
        public Text Reward;
        public GameObject GamePanal, CompletePanal;
        /// <summary>
        /// Scratch value holding the saved coin total while the reward is added to it.
        /// </summary>
        int CoinsCounter;
        /// <summary>
        /// Latch that starts false, so the first Player entry passes and sets it.
        /// </summary>
        bool Cleared;

        /// <summary>
        /// Hides the secondary cameras and Atishbazi objects so PleaseWait can switch them on at
        /// the end. Each of these fields must be assigned, or the calls fail before the trigger can
        /// ever be armed.
        /// </summary>
        void Start()
        {
            SecondaryCamera.SetActive(false);
            Atishbazi.SetActive(false);
            SecondaryCamera2.SetActive(false);
            Atishbazi2.SetActive(false);
            SecondaryCamera3.SetActive(false);
            Atishbazi3.SetActive(false);

            SecondaryCamera4.SetActive(false);
            Atishbazi4.SetActive(false);
            SecondaryCamera5.SetActive(false);
            Atishbazi5.SetActive(false);
        }

        /// <summary>
        /// Waits 0.2 seconds and then prints a log line. OnTriggerEnter does not wait on it, so no
        /// later step is delayed.
        /// </summary>
        IEnumerator Ruku()
        {
            yield return new WaitForSeconds(0.2f);
            print("asldkfja;dlkfja;aldksfj");
        }
        /// <summary>
        /// Only the first "Player" contact counts, so the reward is paid and the sequence runs once.
        /// </summary>
        void OnTriggerEnter(Collider col)
        {

            if (col.gameObject.tag == "Player" && !Cleared)
            {
                // Set before any other step, so if a later call throws, another contact still will
                // not rerun the sequence or pay again.
                Cleared = true;
                // At most one of these five checks matches. A selection outside 1 to 5 silences no
                // engine, but the rest of the sequence still runs.
                if (MenuManager.CheckCarSelection ==1)
                {
                    Car1.GetComponent<RCC_CarControllerV3>().engineSoundOn.enabled=false;

                }
                if (MenuManager.CheckCarSelection ==2)
                {
                    Car2.GetComponent<RCC_CarControllerV3>().engineSoundOn.enabled=false;
                }
                if (MenuManager.CheckCarSelection ==3)
                {
                    Car3.GetComponent<RCC_CarControllerV3>().engineSoundOn.enabled=false;
                }
                if (MenuManager.CheckCarSelection ==4)
                {
                    Car4.GetComponent<RCC_CarControllerV3>().engineSoundOn.enabled=false;
                }
                if (MenuManager.CheckCarSelection ==5)
                {
                    Car5.GetComponent<RCC_CarControllerV3>().engineSoundOn.enabled=false;
                }
                StartCoroutine(Ruku());
                // All five controllers are disabled whatever the selection, so every Car field
                // needs an RCC_CarControllerV3 component, not just the chosen one.
                Car1.GetComponent<RCC_CarControllerV3>().enabled = false;
                Car2.GetComponent<RCC_CarControllerV3>().enabled = false;
                Car3.GetComponent<RCC_CarControllerV3>().enabled = false;
                Car4.GetComponent<RCC_CarControllerV3>().enabled = false;
                Car5.GetComponent<RCC_CarControllerV3>().enabled = false;
                // The game panel hides at once, but the complete panel appears only at the end of
                // PleaseWait, so for about five seconds neither panel shows.
                GamePanal.SetActive(false);
                // Stage N sets key L(N+1) to 1 and adds its reward to the saved Coins. For
                // example, with stage 3 and 1000 saved coins, it reads 1000, adds 25000, shows
                // 25000 and saves 26000. GetInt gives 0 when Coins has never been saved.
                if (MenuManager.CheckStage == 1)
                {
                    PlayerPrefs.SetInt("L2", 1);

                    // The reward is written straight back to PlayerPrefs, so it is kept even if
                    // the player leaves before the complete panel appears.
                    CoinsCounter = PlayerPrefs.GetInt("Coins");
                    CoinsCounter = CoinsCounter + 12000;
                    Reward.text = "12000";
                    PlayerPrefs.SetInt("Coins", CoinsCounter);
                }
                if (MenuManager.CheckStage == 2)
                {
                    PlayerPrefs.SetInt("L3", 1);

                    CoinsCounter = PlayerPrefs.GetInt("Coins");
                    CoinsCounter = CoinsCounter + 18000;
                    Reward.text = "18000";
                    PlayerPrefs.SetInt("Coins", CoinsCounter);
                }

                if (MenuManager.CheckStage == 3)
                {
                    PlayerPrefs.SetInt("L4", 1);

                    CoinsCounter = PlayerPrefs.GetInt("Coins");
                    CoinsCounter = CoinsCounter + 25000;
                    Reward.text = "25000";
                    PlayerPrefs.SetInt("Coins", CoinsCounter);
                }

                if (MenuManager.CheckStage == 4)
                {
                    PlayerPrefs.SetInt("L5", 1);

                    CoinsCounter = PlayerPrefs.GetInt("Coins");
                    CoinsCounter = CoinsCounter + 26000;
                    Reward.text = "26000";
                    PlayerPrefs.SetInt("Coins", CoinsCounter);
                }

                if (MenuManager.CheckStage == 5)
                {
                    PlayerPrefs.SetInt("L6", 1);

                    CoinsCounter = PlayerPrefs.GetInt("Coins");
                    CoinsCounter = CoinsCounter + 27000;
                    Reward.text = "27000";
                    PlayerPrefs.SetInt("Coins", CoinsCounter);
                }

                if (MenuManager.CheckStage == 6)
                {
                    PlayerPrefs.SetInt("L7", 1);

                    CoinsCounter = PlayerPrefs.GetInt("Coins");
                    CoinsCounter = CoinsCounter + 28000;
                    Reward.text = "28000";
                    PlayerPrefs.SetInt("Coins", CoinsCounter);
                }

                if (MenuManager.CheckStage == 7)
                {
                    PlayerPrefs.SetInt("L8", 1);

                    CoinsCounter = PlayerPrefs.GetInt("Coins");
                    CoinsCounter = CoinsCounter + 29000;
                    Reward.text = "29000";
                    PlayerPrefs.SetInt("Coins", CoinsCounter);
                }
                if (MenuManager.CheckStage == 8)
                {
                    PlayerPrefs.SetInt("L9", 1);

                    CoinsCounter = PlayerPrefs.GetInt("Coins");
                    CoinsCounter = CoinsCounter + 30000;
                    Reward.text = "30000";
                    PlayerPrefs.SetInt("Coins", CoinsCounter);
                }

                // Stages 8 and 9 both pay 30000; only the unlocked key differs.
                if (MenuManager.CheckStage == 9)
                {
                    PlayerPrefs.SetInt("L10", 1);

                    CoinsCounter = PlayerPrefs.GetInt("Coins");
                    CoinsCounter = CoinsCounter + 30000;
                    Reward.text = "30000";
                    PlayerPrefs.SetInt("Coins", CoinsCounter);
                }

                if (MenuManager.CheckStage == 10)
                {
                    PlayerPrefs.SetInt("L11", 1);

                    CoinsCounter = PlayerPrefs.GetInt("Coins");
                    CoinsCounter = CoinsCounter + 35000;
                    Reward.text = "35000";
                    PlayerPrefs.SetInt("Coins", CoinsCounter);
                }

                if (MenuManager.CheckStage == 11)
                {
                    PlayerPrefs.SetInt("L12", 1);

                    CoinsCounter = PlayerPrefs.GetInt("Coins");
                    CoinsCounter = CoinsCounter + 40000;
                    Reward.text = "40000";
                    PlayerPrefs.SetInt("Coins", CoinsCounter);
                }
                if (MenuManager.CheckStage == 12)
                {
                    PlayerPrefs.SetInt("L13", 1);

                    CoinsCounter = PlayerPrefs.GetInt("Coins");
                    CoinsCounter = CoinsCounter + 45000;
                    Reward.text = "45000";
                    PlayerPrefs.SetInt("Coins", CoinsCounter);
                }
                if (MenuManager.CheckStage == 13)
                {
                    PlayerPrefs.SetInt("L14", 1);

                    CoinsCounter = PlayerPrefs.GetInt("Coins");
                    CoinsCounter = CoinsCounter + 50000;
                    Reward.text = "50000";
                    PlayerPrefs.SetInt("Coins", CoinsCounter);
                }

                if (MenuManager.CheckStage == 14)
                {
                    PlayerPrefs.SetInt("L15", 1);

                    CoinsCounter = PlayerPrefs.GetInt("Coins");
                    CoinsCounter = CoinsCounter + 55000;
                    Reward.text = "55000";
                    PlayerPrefs.SetInt("Coins", CoinsCounter);
                }
                if (MenuManager.CheckStage == 15)
                {
                    PlayerPrefs.SetInt("L16", 1);

                    CoinsCounter = PlayerPrefs.GetInt("Coins");
                    CoinsCounter = CoinsCounter + 60000;
                    Reward.text = "60000";
                    PlayerPrefs.SetInt("Coins", CoinsCounter);
                }
                // Stages 15 through 20 all pay 60000, so changing one of these values does not
                // change the others.
                if (MenuManager.CheckStage == 16)
                {
                    PlayerPrefs.SetInt("L17", 1);

                    CoinsCounter = PlayerPrefs.GetInt("Coins");
                    CoinsCounter = CoinsCounter + 60000;
                    Reward.text = "60000";
                    PlayerPrefs.SetInt("Coins", CoinsCounter);
                }
                if (MenuManager.CheckStage == 17)
                {
                    PlayerPrefs.SetInt("L18", 1);

                    CoinsCounter = PlayerPrefs.GetInt("Coins");
                    CoinsCounter = CoinsCounter + 60000;
                    Reward.text = "60000";
                    PlayerPrefs.SetInt("Coins", CoinsCounter);
                }
                if (MenuManager.CheckStage == 18)
                {
                    PlayerPrefs.SetInt("L19", 1);

                    CoinsCounter = PlayerPrefs.GetInt("Coins");
                    CoinsCounter = CoinsCounter + 60000;
                    Reward.text = "60000";
                    PlayerPrefs.SetInt("Coins", CoinsCounter);
                }
                if (MenuManager.CheckStage == 19)
                {
                    PlayerPrefs.SetInt("L20", 1);

                    CoinsCounter = PlayerPrefs.GetInt("Coins");
                    CoinsCounter = CoinsCounter + 60000;
                    Reward.text = "60000";
                    PlayerPrefs.SetInt("Coins", CoinsCounter);
                }

                // The last stage handled unlocks no further key and only pays coins. A CheckStage
                // outside 1 to 20 pays nothing and leaves Reward.text unchanged.
                if (MenuManager.CheckStage == 20)
                {
                    CoinsCounter = PlayerPrefs.GetInt("Coins");
                    CoinsCounter = CoinsCounter + 60000;
                    Reward.text = "60000";
                    PlayerPrefs.SetInt("Coins", CoinsCounter);
                }



                // Runs after the reward branches whatever the stage value, so the completion
                // sequence plays even when no coins were paid.
                CompleteStage();
            }
           

        }
        void CompleteStage()
        {         
            // Raised before the one-second wait, so anything reading CheckComplete sees the stage
            // as done while the camera change is still pending.
            CheckComplete = 1;
            StartCoroutine(PleaseWait());

        }
        /// <summary>
        /// Runs as a coroutine on this component, so disabling or destroying its game object during
        /// either wait stops the sequence part way.
        /// </summary>
        IEnumerator PleaseWait()
        {
          
            yield return new WaitForSeconds(1f);
            MainCamera.SetActive(false);
            // Afterwards all five secondary cameras are active together and MainCamera is off.
            SecondaryCamera.SetActive(true);
            // Setting each Rigidbody kinematic stops physics from moving the cars.
            Car1.GetComponent<Rigidbody>().isKinematic = true;
            Car2.GetComponent<Rigidbody>().isKinematic = true;
            Car3.GetComponent<Rigidbody>().isKinematic = true;
            Car4.GetComponent<Rigidbody>().isKinematic = true;
            Car5.GetComponent<Rigidbody>().isKinematic = true;
            
            // Each Atishbazi object is enabled alongside its matching secondary camera, all in the
            // same frame.
            Atishbazi.SetActive(true);
            SecondaryCamera2.SetActive(true);
            Atishbazi2.SetActive(true);
            SecondaryCamera3.SetActive(true);
            Atishbazi3.SetActive(true);
            SecondaryCamera4.SetActive(true);
            Atishbazi4.SetActive(true);
            SecondaryCamera5.SetActive(true);
            Atishbazi5.SetActive(true);
            // The total time from contact to the complete panel is about five seconds: one second
            // before the camera swap plus these four.
            yield return new WaitForSeconds(4f);
            // AudioListener.volume is global, so it stays at 0 across scenes until something sets
            // it again.
            AudioListener.volume = 0;
            CompletePanal.SetActive(true);



        }


    }





}
