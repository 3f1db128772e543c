// Stand-in for the car-controller package (the RCC_* types), outside code that can't be had here:
// no driving and no camera motion, only the settings and fields that the game's scripts set or read.
using UnityEngine;

public class RCC_Settings
{
    public static readonly RCC_Settings Instance = new RCC_Settings();

    public bool useAccelerometerForSteering;

    // The settings asset ships with the steering wheel on.
    public bool useSteeringWheelForSteering = true;
}

public class RCC_Camera : MonoBehaviour
{
    public Transform playerCar;
}

public class RCC_CameraOrbit : MonoBehaviour
{
    public Transform target;
}

public class RCC_CarControllerV3 : MonoBehaviour
{
    public AudioSource engineSoundOn;

    // The controller makes the car's engine sound source when it wakes.
    void Awake()
    {
        engineSoundOn = gameObject.AddComponent<AudioSource>();
    }
}
