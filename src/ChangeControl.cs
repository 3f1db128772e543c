/*
 * Each call switches between two steering setups in the shared RCC_Settings instance. The static
 * ChangeControll remembers which setup comes next, and every ChangeControl instance shares it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeControl : MonoBehaviour
{
    public GameObject RedCar;
    public GameObject YellowCar;
    public GameObject BlackCar;
    public GameObject BlueCar;
    public GameObject GreenCar;
    public GameObject Right;
    public GameObject Left;


    public static int ChangeControll = 0;
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
    
    /// <summary>
    /// From 0, both accelerometer and steering wheel are turned off and the state becomes 1. From
    /// 1, only the steering wheel is turned on and the state returns to 0. Any other value changes
    /// nothing.
    /// </summary>
    public void StearingOnOff()
    {
        if (ChangeControll == 0)
        {
			RCC_Settings.Instance.useAccelerometerForSteering = false;
			RCC_Settings.Instance.useSteeringWheelForSteering = false;
            ChangeControll = 1;
        

		}
		else if(ChangeControll == 1)
		{
			RCC_Settings.Instance.useAccelerometerForSteering = false;
			RCC_Settings.Instance.useSteeringWheelForSteering = true;
			ChangeControll = 0;
		}

	

       

    }

}
