using UnityEngine;

namespace UnityStandardAssets.Utility
{
    /// <summary>
    /// Plays the pause animation once each time GameManager raises its pause flag.
    /// </summary>
    public class PauseAnim : MonoBehaviour
    {
        // Use this for initialization

        public Animator PauseAnimation;

        void Start()
        {
            PauseAnimation = GetComponent<Animator>();
        }

        // Update is called once per frame
        void Update()
        {
            // The flag is cleared after playing so the animation is not restarted every frame.
            if(GameManager.CheckPause == 1)
            {
                // The state name must match the Animator state exactly, spelling included.
                PauseAnimation.Play("PuaseAnim");
                GameManager.CheckPause = 0;
            }
        }
    }
}
