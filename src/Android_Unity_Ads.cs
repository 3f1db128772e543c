/*
 * Bridges Unity to the current Android activity. Each call looks up UnityPlayer's currentActivity
 * through JNI and invokes a named Java method on it, passing either an exit flag or one of the two
 * static ad ids. Awake keeps the first instance in the static field and destroys the game object
 * of any later copy.
 */
using UnityEngine;

public class Android_Unity_Ads : MonoBehaviour {
    /// <summary>
    /// Set by the first Awake only; the static ChaPingShow does not go through it.
    /// </summary>
    public static Android_Unity_Ads m_Android_Unity_Ads = null;
    public static int ChaPing_Id;
    public static int ShiPin_Id;


    void Awake()
    {
        if (m_Android_Unity_Ads == null)
        {
            m_Android_Unity_Ads = this;
        }
        else if (m_Android_Unity_Ads != null)
        {
            // A later copy removes its whole game object, not just this component, so nothing else
            // on that object should be needed.
            Destroy(this.gameObject);
        }
    }
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            using AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            using AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // Escape passes 0 to OutGame on each frame the key goes down, while Quit passes 1.
            jo.Call("OutGame", new object[] { 0 });
        }
            
    }
    /// <summary>
    /// Static, so it needs no instance. The id is read at call time, so ChaPing_Id must be set
    /// before calling, or 0 is sent.
    /// </summary>
    public static void ChaPingShow()
    {
        Debug.Log("ChaPingId..........."+ ChaPing_Id);
        using AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        using AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("ShowChaPing",ChaPing_Id);
    }
    public void ShiPinShow()
    {
        using AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        using AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("ShowVideoAD", ShiPin_Id);
    }
    public void Quit()
    {
        using AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        using AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("OutGame", new object[] {1});
    }
    public void VideoHandleAds(string _id)
    {

    }
}
