using UnityEngine;

public class DoorOpener : MonoBehaviour
{
    public Animator Door;
    // Use this for initialization
    void Start()
    {
        Door = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "Player")
        {
            // Plays the opening animation whenever a Player-tagged collider enters the trigger.
            Door.Play("DoorOpening");
        }
    }
}
