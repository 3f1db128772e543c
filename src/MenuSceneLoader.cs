/*
 * Creates one copy of menuUI on Awake, when m_Go is always still null.
 */
using UnityEngine;

public class MenuSceneLoader : MonoBehaviour {
    public GameObject menuUI;

    private GameObject m_Go ;

    void Awake()
    {
        if(m_Go == null)
        {
          m_Go = Instantiate(menuUI);
        }
    }
}
