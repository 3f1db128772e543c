/*
 * Each frame it checks the shared StageClear.CheckComplete flag. When the flag is 1, it plays the
 * PanalPop animation once.
 */
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class CompletePop : MonoBehaviour
    {
        public Animator CompleteAnim;


        // Use this for initialization
        void Start()
        {
            
            // Any Animator set in the inspector is replaced by this object's own.
            CompleteAnim = GetComponent<Animator>();
        }

        // Update is called once per frame
        void Update()
        {
            if (StageClear.CheckComplete == 1)
            {
                CompleteAnim.Play("PanalPop");
                // Setting the flag back to 0 stops the animation from restarting on every later
                // frame.
                StageClear.CheckComplete = 0;
            }

			
		}


    }
}
