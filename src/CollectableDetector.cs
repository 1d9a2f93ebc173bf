/*
 * While the game runs, any object entering this trigger is hidden, plays star particles at its
 * spot and notifies the play area.
 */
using UnityEngine;

public class CollectableDetector : MonoBehaviour {
	
    void OnTriggerEnter(Collider other) {
        if (!DataHandler.GameOver) {
            other.gameObject.SetActive(false);
            ParticleManager._Instance.StarsCollected(other.transform.position);
            PlayAreaManager.Instance.OnStarCollected();
        }
    }
}
