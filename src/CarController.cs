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

    // Hands the normal limits to the BoostHandler, so a boost or head start ends on them.
    void Start() {
        BoostHandler.Instance.NormalSpeed(_MaxTorque, _MaxForwardSpeed);
    }
}
