/*
 * Logs a message each time this object starts a collision, nothing else.
 */
using UnityEngine;

public class TruckDamage : MonoBehaviour {
    #region Collider_Events

    void OnCollisionEnter(Collision other)
    {
        Debug.Log("Car Body Hitted.....");
    }

    #endregion
}
