/*
 * Each time this trigger enters a layer-12 collider during play, the play area records a crash.
 */
using UnityEngine;

public class BottomCollider : MonoBehaviour {
	
    private void OnTriggerEnter(Collider other) {
        if (!DataHandler.GameOver)
        {
            if (other.collider.gameObject.layer == 12)
            {
                Debug.Log("Truck Bottom Body Collied with Path.......");
                PlayAreaManager.Instance.UpdateCrashCount();

            }
        }
    }
}
