/*
 * Watchvideo restarts the Player-tagged car found in Start through its watchvideotoresume
 * component while video is below 2, and otherwise shows exceed; Back hides both panels.
 */
using UnityEngine;
[System.Serializable]
public class CameraObject
{
	public GameObject cam;
  
}
public class watchvideo : MonoBehaviour {
    public GameObject car;
    public int video;
  public GameObject exceed;
	public GameObject notAvailablePanel;
	// Use this for initialization
	void Start () {
        car = GameObject.FindGameObjectWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () {
	}
      public void Watchvideo()
    {
        print(video);
        // With video starting at 0, the first two calls restart and every later call shows exceed.
        if (video < 2)
        {
            car.GetComponent<watchvideotoresume>().restart();
            video = video + 1;
        }
        else
        {
            exceed.SetActive(true);
        }
      
    }

      public void Back()
      {
		exceed.SetActive(false);
		notAvailablePanel.SetActive(false);
      }
    
}
