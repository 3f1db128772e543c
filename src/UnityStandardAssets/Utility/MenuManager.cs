/*
 * Runs a main menu made of a game panel, a car selection panel, a stage panel and a loading panel,
 * with a five-car carousel and a grid of twenty stages. Start shows the car matching the static
 * CheckCarSelection, hides the stage locks whose PlayerPrefs flag is 1, and picks the opening
 * panel. The Next and Back handlers move the carousel by one car, switch the arrows, models and
 * spec panels around that car, and restart four coroutines that fill the stat bars. UnloackCar
 * spends the saved "Coins" to set a "Car<n>" flag. The Stage methods store the stage number in the
 * static CheckStage and load scene index 2 after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UnityStandardAssets.Utility
{
    public class MenuManager : MonoBehaviour
    {
        /// <summary>
        /// Set to 1–20 by the Stage methods just before the scene load starts. Static fields keep
        /// their values when another scene loads.
        /// </summary>
        public static int CheckStage;

        public GameObject GamePanal;
        public GameObject StagesPanal;
        public GameObject LoadingPanal;
        public GameObject CarSelectionPanal;
        public GameObject notAvailablePanel;

        /// <summary>
        /// Lock overlays for stages 2–20. Start hides one when its "L&lt;n&gt;" pref is 1, where n
        /// is the same number as in the field name.
        /// </summary>
        public GameObject Lock2;
        public GameObject Lock3;
        public GameObject Lock4;
        public GameObject Lock5;
        public GameObject Lock6;
        public GameObject Lock7;
        public GameObject Lock8;
        public GameObject Lock9;
        public GameObject Lock10;
        public GameObject Lock11;
        public GameObject Lock12;
        public GameObject Lock13;
        public GameObject Lock14;
        public GameObject Lock15;
        public GameObject Lock16;
        public GameObject Lock17;
        public GameObject Lock18;
        public GameObject Lock19;
        public GameObject Lock20;

        /// <summary>
        /// For car N, Start shows Next(N+1) and Back(N-1). Car 1 therefore gets no back arrow and
        /// car 5 no next arrow.
        /// </summary>
        public GameObject Next2;
        public GameObject Next3;
        public GameObject Next4;
        public GameObject Next5;

        /// <summary>
        /// Hidden for car 1 and for any car whose "Car&lt;n&gt;" pref is 1, and shown otherwise.
        /// </summary>
        public GameObject LockButton;
        public GameObject Back1;
        public GameObject Back2;
        public GameObject Back3;
        public GameObject Back4;
        public GameObject Car1;
        public GameObject Car2;
        public GameObject Car3;
        public GameObject Car4;
        public GameObject Car5;

        /// <summary>
        /// Shown together with the car selection panel, and hidden again by Back.
        /// </summary>
        public GameObject AllCars;

        public GameObject NitroYes;
        public GameObject NitroNot;

        public Text UnlockCoins;
        public Text TotalCoins;

        /// <summary>
        /// Start zeroes speed, handling and brake. NitroLimit keeps its scene value until
        /// ShowNitroLimit first writes it.
        /// </summary>
        public Image SpeedLimit, HandlingLimit, BrakeLimit, NitroLimit;

        /// <summary>
        /// Indexed by car number minus one, so it needs at least five elements. Index 4 is used for
        /// car 5.
        /// </summary>
        public GameObject[] carsspecs;

        /// <summary>
        /// Shown for one second by Wait when a car costs more coins than are saved.
        /// </summary>
        public GameObject obj;

        // Use this for initialization
        void Awake()
        {

        }
        void Start()
        {
            // The id is assigned before ChaPingShow is called. PlayButton and StagesPanalShow
            // assign 1001 in the same way.
            Android_Unity_Ads.ChaPing_Id = 1002;
            Android_Unity_Ads.ChaPingShow();

            AudioListener.volume = 1.0f;

            NitroNot.SetActive(false);
            NitroYes.SetActive(false);
            // PlayerPrefs.GetInt returns 0 for a key that was never saved, so a first run shows 0
            // coins.
            TotalCoins.text = "" + PlayerPrefs.GetInt("Coins");
            SpeedLimit.fillAmount = 0;
            HandlingLimit.fillAmount = 0;
            BrakeLimit.fillAmount = 0;

            // Every carousel piece is hidden first, so only the block matching CheckCarSelection
            // turns its own pieces back on. A value outside 1–5 leaves no car shown.
            Next2.SetActive(false);
            Next3.SetActive(false);
            Next4.SetActive(false);
            Next5.SetActive(false);

            Back1.SetActive(false);
            Back2.SetActive(false);
            Back3.SetActive(false);
            Back4.SetActive(false);

            Car1.SetActive(false);
            Car2.SetActive(false);
            Car3.SetActive(false);
            Car4.SetActive(false);
            Car5.SetActive(false);
            AllCars.SetActive(false);

            // CheckCarSelection is static and starts at 1, so reloading this scene reopens on the
            // car that was last viewed.
            if (CheckCarSelection == 1)
            {
                NitroNot.SetActive(true);
                Car1.SetActive(true);
                Next2.SetActive(true);
                LockButton.SetActive(false);
                carsspecs[0].SetActive(true);
                UnlockCoins.text = "1800";
                // The four coroutines run side by side, and each fills one bar.
                StartCoroutine(ShowSpeed());
                StartCoroutine(ShowHandling());
                StartCoroutine(ShowBrake());
                StartCoroutine(ShowNitroLimit());
            }
            if (CheckCarSelection == 2)
            {
                NitroYes.SetActive(true);
                Car2.SetActive(true);
                Next3.SetActive(true);
                Back1.SetActive(true);
                carsspecs[1].SetActive(true);
                if (PlayerPrefs.GetInt("Car2") == 1)
                {
                    LockButton.SetActive(false);
                }
                else
                {
                    LockButton.SetActive(true);
                }
                UnlockCoins.text = "40000";
                StartCoroutine(ShowSpeed());
                StartCoroutine(ShowHandling());
                StartCoroutine(ShowBrake());
                StartCoroutine(ShowNitroLimit());
            }
            if (CheckCarSelection == 3)
            {
                NitroYes.SetActive(true);
                Car3.SetActive(true);
                Next4.SetActive(true);
                Back2.SetActive(true);
                carsspecs[2].SetActive(true);
                if (PlayerPrefs.GetInt("Car3") == 1)
                {
                    LockButton.SetActive(false);
                }
                else
                {
                    LockButton.SetActive(true);
                }
                UnlockCoins.text = "60000";
                StartCoroutine(ShowSpeed());
                StartCoroutine(ShowHandling());
                StartCoroutine(ShowBrake());
                StartCoroutine(ShowNitroLimit());
            }
            if (CheckCarSelection == 4)
            {
                NitroYes.SetActive(true);
                Car4.SetActive(true);
                Next5.SetActive(true);
                Back3.SetActive(true);
                carsspecs[3].SetActive(true);
                if (PlayerPrefs.GetInt("Car4") == 1)
                {
                    LockButton.SetActive(false);
                }
                else
                {
                    LockButton.SetActive(true);
                }
                UnlockCoins.text = "75000";
                StartCoroutine(ShowSpeed());
                StartCoroutine(ShowHandling());
                StartCoroutine(ShowBrake());
                StartCoroutine(ShowNitroLimit());
            }
            if (CheckCarSelection == 5)
            {
                NitroYes.SetActive(true);
                Car5.SetActive(true);
                Back4.SetActive(true);
                carsspecs[4].SetActive(true);
                if (PlayerPrefs.GetInt("Car5") == 1)
                {
                    LockButton.SetActive(false);
                }
                else
                {
                    LockButton.SetActive(true);
                }
                UnlockCoins.text = "120000";
                StartCoroutine(ShowSpeed());
                StartCoroutine(ShowHandling());
                StartCoroutine(ShowBrake());
                StartCoroutine(ShowNitroLimit());
            }

            // Default panel state. The CheckNext check at the end can still replace it.
            GamePanal.SetActive(true);
            StagesPanal.SetActive(false);
            CarSelectionPanal.SetActive(false);
            LoadingPanal.SetActive(false);

            // Each lock is switched on first and then turned off only when its flag is saved. Any
            // value other than 1, including the default 0, keeps the stage locked.
            Lock2.SetActive(true);
            Lock3.SetActive(true);
            Lock4.SetActive(true);
            Lock5.SetActive(true);
            Lock6.SetActive(true);
            Lock7.SetActive(true);
            Lock8.SetActive(true);
            Lock9.SetActive(true);
            Lock10.SetActive(true);
            Lock11.SetActive(true);
            Lock12.SetActive(true);
            Lock13.SetActive(true);
            Lock14.SetActive(true);
            Lock15.SetActive(true);

            // "L<n>" flags are read here but are not written anywhere in this class.
            if (PlayerPrefs.GetInt("L2") == 1)
            {
                Lock2.SetActive(false);
            }
            if (PlayerPrefs.GetInt("L3") == 1)
            {
                Lock3.SetActive(false);
            }
            if (PlayerPrefs.GetInt("L4") == 1)
            {
                Lock4.SetActive(false);
            }
            if (PlayerPrefs.GetInt("L5") == 1)
            {
                Lock5.SetActive(false);
            }
            if (PlayerPrefs.GetInt("L6") == 1)
            {
                Lock6.SetActive(false);
            }
            if (PlayerPrefs.GetInt("L7") == 1)
            {
                Lock7.SetActive(false);
            }
            if (PlayerPrefs.GetInt("L8") == 1)
            {
                Lock8.SetActive(false);
            }
            if (PlayerPrefs.GetInt("L9") == 1)
            {
                Lock9.SetActive(false);
            }
            if (PlayerPrefs.GetInt("L10") == 1)
            {
                Lock10.SetActive(false);
            }
            if (PlayerPrefs.GetInt("L11") == 1)
            {
                Lock11.SetActive(false);
            }
            if (PlayerPrefs.GetInt("L12") == 1)
            {
                Lock12.SetActive(false);
            }
            if (PlayerPrefs.GetInt("L13") == 1)
            {
                Lock13.SetActive(false);
            }
            if (PlayerPrefs.GetInt("L14") == 1)
            {
                Lock14.SetActive(false);
            }
            if (PlayerPrefs.GetInt("L15") == 1)
            {
                Lock15.SetActive(false);
            }
            if (PlayerPrefs.GetInt("L16") == 1)
            {
                Lock16.SetActive(false);
            }
            if (PlayerPrefs.GetInt("L17") == 1)
            {
                Lock17.SetActive(false);
            }
            if (PlayerPrefs.GetInt("L18") == 1)
            {
                Lock18.SetActive(false);
            }
            if (PlayerPrefs.GetInt("L19") == 1)
            {
                Lock19.SetActive(false);
            }
            if (PlayerPrefs.GetInt("L20") == 1)
            {
                Lock20.SetActive(false);
            }

            // One-shot request to open straight on car selection. Resetting it to 0 makes the next
            // Start show the game panel again.
            if (GameManager.CheckNext == 1)
            {
                GamePanal.SetActive(false);
                CarSelectionPanal.SetActive(true);
                AllCars.SetActive(true);
                GameManager.CheckNext = 0;
            }
        }
        // Update is called once per frame
        void Update()
        {
            if (Input.GetKey(KeyCode.Escape))
            {
            }
            // Refreshed every frame, so coins spent in UnloackCar, or changed elsewhere, appear
            // without an explicit update call.
            TotalCoins.text = "" + PlayerPrefs.GetInt("Coins");
        }
        //------ Public Functions ---------
        //---------------------------------------------------------

        public void FreeCoins()
        {
            // Only starts the call; this method adds no coins itself.
            Android_Unity_Ads.m_Android_Unity_Ads.ShiPinShow();
        }
        /// <summary>
        /// Chooses the price from the current car; car 1 has no branch. Example: with 45000 coins
        /// on car 2, 45000 ≥ 40000, so "Car2" becomes 1, the balance drops to 5000 and the lock
        /// button hides. With 30000 coins, obj flashes for one second and nothing is saved.
        /// </summary>
        public void UnloackCar()
        {
            if (CheckCarSelection == 2)
            {
                if (PlayerPrefs.GetInt("Coins") < 40000)
                {
                    obj.SetActive(true);
                    StartCoroutine(Wait());
                }
                else if (PlayerPrefs.GetInt("Coins") >= 40000)
                {
                    PlayerPrefs.SetInt("Car2", 1);
                    // Read-modify-write on the saved balance. The ≥ check above keeps the result
                    // from going negative.
                    PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 40000);
                    LockButton.SetActive(false);
                }
            }
            if (CheckCarSelection == 3)
            {
                if (PlayerPrefs.GetInt("Coins") < 60000)
                {
                    obj.SetActive(true);
                    StartCoroutine(Wait());
                }
                else if (PlayerPrefs.GetInt("Coins") >= 60000)
                {
                    PlayerPrefs.SetInt("Car3", 1);
                    PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 60000);
                    LockButton.SetActive(false);
                }
            }
            if (CheckCarSelection == 4)
            {
                if (PlayerPrefs.GetInt("Coins") < 75000)
                {
                    obj.SetActive(true);
                    StartCoroutine(Wait());
                }
                else if (PlayerPrefs.GetInt("Coins") >= 75000)
                {
                    PlayerPrefs.SetInt("Car4", 1);
                    PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 75000);
                    LockButton.SetActive(false);
                }
            }
            if (CheckCarSelection == 5)
            {
                if (PlayerPrefs.GetInt("Coins") < 120000)
                {
                    obj.SetActive(true);
                    StartCoroutine(Wait());
                }
                else if (PlayerPrefs.GetInt("Coins") >= 120000)
                {
                    PlayerPrefs.SetInt("Car5", 1);
                    PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 120000);
                    LockButton.SetActive(false);
                }
            }
        }
        /// <summary>
        /// Each call hides obj one second after it starts. Quick repeated taps start overlapping
        /// runs, each with its own timer.
        /// </summary>
        IEnumerator Wait()
        {
            yield return new WaitForSeconds(1.0f);
            obj.SetActive(false);
        }
        /// <summary>
        /// Only hides the panel; nothing in this class shows it.
        /// </summary>
        public void BackNotAvailable()
        {
            notAvailablePanel.SetActive(false);
        }

        /// <summary>
        /// Picks a target fill for the current car, then raises the bar in 0.05 steps, one step per
        /// 0.01 s wait. Example: for car 1 the target is 0.34, so i runs 0, 0.05 … 0.30; the next
        /// value, 0.35, exceeds 0.34 and ends the loop. The bar therefore stops near 0.30, the last
        /// step not above the target, subject to float rounding.
        /// </summary>
        IEnumerator ShowSpeed()
        {
            // Stays 0 for an unmatched car. The loop then writes 0 once and stops, because 0.05 >
            // 0.
            float Sn = 0;
            int car = CheckCarSelection;
            if (CheckCarSelection == 1)
            {
                Sn = 0.34f;
            }
            else
            if (CheckCarSelection == 2)
            {
                Sn = 0.44f;
            }
            else
            if (CheckCarSelection == 3)
            {
                Sn = 0.58f;
            }
            else
            if (CheckCarSelection == 4)
            {
                Sn = 0.7f;
            }
            else
            if (CheckCarSelection == 5)
            {
                Sn = 0.84f;
            }

            // A run stops once another car is picked, so an older run cannot outlast a newer one.
            for (float i = 0; i <= Sn && car == CheckCarSelection; i += 0.05f)
            {
                SpeedLimit.fillAmount = i;
                yield return new WaitForSeconds(0.01f);
            }

        }
        /// <summary>
        /// Same step loop as ShowSpeed, using the handling targets, so the stopping point is also
        /// the last 0.05 step at or below Hn.
        /// </summary>
        IEnumerator ShowHandling()
        {
            float Hn = 0;
            int car = CheckCarSelection;
            if (CheckCarSelection == 1)
            {
                Hn = 0.24f;
            }
            else if (CheckCarSelection == 2)
            {
                Hn = 0.54f;
            }
            else if (CheckCarSelection == 3)
            {
                Hn = 0.44f;
            }
            else if (CheckCarSelection == 4)
            {
                Hn = 0.64f;
            }
            else if (CheckCarSelection == 5)
            {
                Hn = 0.6f;
            }

            // The loop ends either at the target or when CheckCarSelection stops matching the car
            // captured at the start.
            for (float i = 0; i <= Hn && car == CheckCarSelection; i += 0.05f)
            {
                HandlingLimit.fillAmount = i;
                yield return new WaitForSeconds(0.01f);
            }

        }
        /// <summary>
        /// Same step loop for the brake bar. Example: car 2 aims at 0.35, which lands on a step
        /// boundary, so whether that final step is drawn depends on float rounding.
        /// </summary>
        IEnumerator ShowBrake()
        {
            float Bn = 0;
            int car = CheckCarSelection;
            if (CheckCarSelection == 1)
            {
                Bn = 0.4f;
            }
            else if (CheckCarSelection == 2)
            {
                Bn = 0.35f;
            }
            else if (CheckCarSelection == 3)
            {
                Bn = 0.5f;
            }
            else if (CheckCarSelection == 4)
            {
                Bn = 0.6f;
            }
            else if (CheckCarSelection == 5)
            {
                Bn = 0.5f;
            }
            for (float i = 0; i <= Bn && car == CheckCarSelection; i += 0.05f)
            {
                BrakeLimit.fillAmount = i;
                yield return new WaitForSeconds(0.01f);
            }
        }
        /// <summary>
        /// Car 1 aims at 0, so the loop writes 0 once. This clears whatever fill the previously
        /// viewed car left on the nitro bar.
        /// </summary>
        IEnumerator ShowNitroLimit()
        {
            float Nn = 0;
            int car = CheckCarSelection;
            if (CheckCarSelection == 1)
            {
                Nn = 0f;
            }
            else if (CheckCarSelection == 2)
            {
                Nn = 0.35f;
            }
            else if (CheckCarSelection == 3)
            {
                Nn = 0.5f;
            }
            else if (CheckCarSelection == 4)
            {
                Nn = 0.6f;
            }
            else if (CheckCarSelection == 5)
            {
                Nn = 0.9f;
            }

            for (float i = 0; i <= Nn && car == CheckCarSelection; i += 0.05f)
            {
                NitroLimit.fillAmount = i;
                yield return new WaitForSeconds(0.01f);
            }

        }
        /// <summary>
        /// Shared with Start and every handler. The ShowX coroutines read it both for their target
        /// and to stop early.
        /// </summary>
        public static int CheckCarSelection = 1;
        /// <summary>
        /// Turns off only car-2 pieces (Next3, carsspecs[1], Car2), so it leaves a clean screen
        /// only when called while car 2 is showing.
        /// </summary>
        public void Back1Function()
        {
            NitroNot.SetActive(true);
            NitroYes.SetActive(false);

            Next2.SetActive(true);
            Next3.SetActive(false);

            Back1.SetActive(false);

            carsspecs[0].SetActive(true);
            carsspecs[1].SetActive(false);

            Car2.SetActive(false);
            Car1.SetActive(true);

            LockButton.SetActive(false);

            UnlockCoins.text = "1200";

            // Must be set before the coroutines start. StartCoroutine runs each one up to its
            // first yield right away, which is when it reads the car and its target.
            CheckCarSelection = 1;
            StartCoroutine(ShowSpeed());
            StartCoroutine(ShowHandling());
            StartCoroutine(ShowBrake());
            StartCoroutine(ShowNitroLimit());
        }

        /// <summary>
        /// Hides pieces of both car 1 and car 3, so the screen comes out right whether car 2 is
        /// reached going forward from car 1 or going back from car 3.
        /// </summary>
        public void Next2Function()
        {
            NitroYes.SetActive(true);
            NitroNot.SetActive(false);

            Next2.SetActive(false);
            Next3.SetActive(true);
            Back1.SetActive(true);
            Next4.SetActive(false);
            Back2.SetActive(false);

            carsspecs[1].SetActive(true);
            carsspecs[0].SetActive(false);
            carsspecs[2].SetActive(false);

            Car2.SetActive(true);
            Car1.SetActive(false);
            Car3.SetActive(false);

            // Checks the saved flag rather than assuming the car is locked, so a car that was
            // already bought shows no lock.
            if (PlayerPrefs.GetInt("Car2") == 1)
            {
                LockButton.SetActive(false);
            }
            else
            {
                LockButton.SetActive(true);
            }

            UnlockCoins.text = "40000";

            CheckCarSelection = 2;

            StartCoroutine(ShowSpeed());
            StartCoroutine(ShowHandling());
            StartCoroutine(ShowBrake());
            StartCoroutine(ShowNitroLimit());
        }
        /// <summary>
        /// Hides pieces of car 2 and car 4, so it serves as both the forward step from car 2 and
        /// the back step from car 4.
        /// </summary>
        public void Next3Function()
        {
            NitroYes.SetActive(true);
            NitroNot.SetActive(false);

            Next3.SetActive(false);
            Next4.SetActive(true);
            Back1.SetActive(false);
            Back2.SetActive(true);
            Back3.SetActive(false);
            Next5.SetActive(false);

            carsspecs[1].SetActive(false);
            carsspecs[2].SetActive(true);
            carsspecs[3].SetActive(false);

            Car2.SetActive(false);
            Car3.SetActive(true);
            Car4.SetActive(false);

            if (PlayerPrefs.GetInt("Car3") == 1)
            {
                LockButton.SetActive(false);
            }
            else
            {
                LockButton.SetActive(true);
            }

            UnlockCoins.text = "60000";

            CheckCarSelection = 3;
            StartCoroutine(ShowSpeed());
            StartCoroutine(ShowHandling());
            StartCoroutine(ShowBrake());
            StartCoroutine(ShowNitroLimit());
        }

        /// <summary>
        /// Hides pieces of car 3 and car 5, covering arrival from either neighbour.
        /// </summary>
        public void Next4Function()
        {
            NitroYes.SetActive(true);
            NitroNot.SetActive(false);

            Next4.SetActive(false);
            Next5.SetActive(true);
            Back2.SetActive(false);
            Back3.SetActive(true);
            Back4.SetActive(false);

            carsspecs[4].SetActive(false);
            carsspecs[3].SetActive(true);
            carsspecs[2].SetActive(false);

            Car3.SetActive(false);
            Car4.SetActive(true);
            Car5.SetActive(false);

            if (PlayerPrefs.GetInt("Car4") == 1)
            {
                LockButton.SetActive(false);
            }
            else
            {
                LockButton.SetActive(true);
            }

            UnlockCoins.text = "75000";

            // Assigned before the coroutines start, for the same reason as in Back1Function.
            CheckCarSelection = 4;

            StartCoroutine(ShowSpeed());
            StartCoroutine(ShowHandling());
            StartCoroutine(ShowBrake());
            StartCoroutine(ShowNitroLimit());
        }

        /// <summary>
        /// Car 5 is last, so only car 4's pieces are turned off and no next arrow is shown.
        /// </summary>
        public void Next5Function()
        {
            NitroYes.SetActive(true);
            NitroNot.SetActive(false);

            Next5.SetActive(false);
            Back3.SetActive(false);
            Back4.SetActive(true);

            carsspecs[4].SetActive(true);
            carsspecs[3].SetActive(false);

            Car4.SetActive(false);
            Car5.SetActive(true);

            if (PlayerPrefs.GetInt("Car5") == 1)
            {
                LockButton.SetActive(false);
            }
            else
            {
                LockButton.SetActive(true);
            }

            UnlockCoins.text = "120000";

            CheckCarSelection = 5;
            StartCoroutine(ShowSpeed());
            StartCoroutine(ShowHandling());
            StartCoroutine(ShowBrake());
            StartCoroutine(ShowNitroLimit());
        }

        /// <summary>
        /// Returns to the game panel and hides the car models shown with car selection.
        /// </summary>
        public void Back()
        {
            GamePanal.SetActive(true);
            StagesPanal.SetActive(false);
            CarSelectionPanal.SetActive(false);
            AllCars.SetActive(false);
        }
        /// <summary>
        /// Used to leave the stage panel. It also turns on AllCars, which StagesPanalShow never
        /// hides.
        /// </summary>
        public void BackToCarSelection()
        {
            GamePanal.SetActive(false);
            CarSelectionPanal.SetActive(true);
            StagesPanal.SetActive(false);
            AllCars.SetActive(true);
        }
        /// <summary>
        /// Opens car selection from the game panel. The ad id is set before the show call, as in
        /// Start.
        /// </summary>
        public void PlayButton()
        {
            GamePanal.SetActive(false);
            CarSelectionPanal.SetActive(true);
            AllCars.SetActive(true);
            Android_Unity_Ads.ChaPing_Id = 1001;
            Android_Unity_Ads.ChaPingShow();
        }

        /// <summary>
        /// Leaves GamePanal untouched; it is already hidden when car selection is open.
        /// </summary>
        public void StagesPanalShow()
        {
            Android_Unity_Ads.ChaPing_Id = 1001;
            Android_Unity_Ads.ChaPingShow();
            CarSelectionPanal.SetActive(false);
            StagesPanal.SetActive(true);
        }

        /// <summary>
        /// Passes the string straight to Application.OpenURL.
        /// </summary>
        public void OpenURL(string url)
        {
            Application.OpenURL(url);
        }
        /// <summary>
        /// Waits 1 s and then 2 s, 3 s in total, while LoadingPanal is showing, then loads the
        /// scene at build index 2.
        /// </summary>
        IEnumerator LoadGameScene()
        {
            yield return new WaitForSeconds(1.0f);
            yield return new WaitForSeconds(2.0f);
            Application.LoadLevel(2);
        }

        //------ STages -----
        public void Stage1()
        {
            // The Stage methods differ only in this number. Tapping again before the load starts
            // another LoadGameScene run.
            CheckStage = 1;
            LoadingPanal.SetActive(true);
            StartCoroutine(LoadGameScene());
        }
        public void Stage2()
        {
            CheckStage = 2;
            LoadingPanal.SetActive(true);
            StartCoroutine(LoadGameScene());
        }
        public void Stage3()
        {
            CheckStage = 3;
            LoadingPanal.SetActive(true);
            StartCoroutine(LoadGameScene());
        }
        public void Stage4()
        {
            CheckStage = 4;
            LoadingPanal.SetActive(true);
            StartCoroutine(LoadGameScene());
        }
        public void Stage5()
        {
            // CheckStage is written before the coroutine starts, so it already holds this stage
            // when the load begins.
            CheckStage = 5;
            LoadingPanal.SetActive(true);
            StartCoroutine(LoadGameScene());
        }
        public void Stage6()
        {
            CheckStage = 6;
            LoadingPanal.SetActive(true);
            StartCoroutine(LoadGameScene());
        }
        public void Stage7()
        {
            CheckStage = 7;
            LoadingPanal.SetActive(true);
            StartCoroutine(LoadGameScene());
        }
        public void Stage8()
        {
            CheckStage = 8;
            LoadingPanal.SetActive(true);
            StartCoroutine(LoadGameScene());
        }
        public void Stage9()
        {
            CheckStage = 9;
            LoadingPanal.SetActive(true);
            StartCoroutine(LoadGameScene());
        }
        public void Stage10()
        {
            CheckStage = 10;
            LoadingPanal.SetActive(true);
            StartCoroutine(LoadGameScene());
        }
        public void Stage11()
        {
            // Same pattern as Stage1; only the stored number changes.
            CheckStage = 11;
            LoadingPanal.SetActive(true);
            StartCoroutine(LoadGameScene());
        }
        public void Stage12()
        {
            CheckStage = 12;
            LoadingPanal.SetActive(true);
            StartCoroutine(LoadGameScene());
        }
        public void Stage13()
        {
            CheckStage = 13;
            LoadingPanal.SetActive(true);
            StartCoroutine(LoadGameScene());
        }
        public void Stage14()
        {
            CheckStage = 14;
            LoadingPanal.SetActive(true);
            StartCoroutine(LoadGameScene());
        }
        public void Stage15()
        {
            CheckStage = 15;
            LoadingPanal.SetActive(true);
            StartCoroutine(LoadGameScene());
        }
        public void Stage16()
        {
            CheckStage = 16;
            LoadingPanal.SetActive(true);
            // The loading panel stays visible until the scene changes, because nothing here hides
            // it again.
            StartCoroutine(LoadGameScene());

        }

        public void Stage17()
        {
            CheckStage = 17;
            LoadingPanal.SetActive(true);
            StartCoroutine(LoadGameScene());
        }

        public void Stage18()
        {
            CheckStage = 18;
            LoadingPanal.SetActive(true);
            StartCoroutine(LoadGameScene());
        }

        public void Stage19()
        {
            CheckStage = 19;
            LoadingPanal.SetActive(true);
            StartCoroutine(LoadGameScene());
        }

        public void Stage20()
        {
            // Twenty is the highest value set here, matching the twenty stage methods.
            CheckStage = 20;
            LoadingPanal.SetActive(true);
            StartCoroutine(LoadGameScene());
        }
    }
}
