/*
 * Both events go through PlayAt, which moves one shared effect object to where the event happened
 * and plays it there.
 */
using UnityEngine;

/// <summary>
/// Plays the star and checkpoint effects where they happen.
/// </summary>
public class ParticleManager : MonoBehaviour {

    public static ParticleManager _Instance = null;
    public ParticleSystem _StarsParticle;
    public ParticleSystem _CheckPointParticle;

    void Awake() {
        _Instance = this;
    }

    public void StarsCollected(Vector3 position) {
        PlayAt(_StarsParticle, position);
    }

    public void CheckPointReached(Vector3 position) {
        PlayAt(_CheckPointParticle, position);
    }

    void PlayAt(ParticleSystem effect, Vector3 position) {
        // The effect is placed before Play so it starts at the new spot, not the last one.
        effect.transform.position = position;
        effect.Play();
    }
}
