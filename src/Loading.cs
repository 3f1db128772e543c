/*
 * After a two-second delay started in Start, loads build index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour {
    
	void Awake ()
	{
		
	}

	void Start () 
	{
		Invoke("LoadNextScene",2);
	
	}

	void Update () 
	{

    }

	void LoadNextScene()
	{
        Application.LoadLevel(1);
    }
}
