using UnityEngine;

/// <summary>
/// Holds the truck's normal top speed and torque, as set in the scene.
/// </summary>
public class CarController : MonoBehaviour {

    public static CarController Inctance = null;
    public float _MaxForwardSpeed;
    public float _MaxTorque;

    void Awake() {
        Inctance = this;
    }
}
