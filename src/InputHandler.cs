using UnityEngine;

/// <summary>
/// The on-screen lean controls set these while they are held.
/// </summary>
public class InputHandler : MonoBehaviour {

    public static InputHandler instance = null;
    public bool mbRotateForward;
    public bool mbRotateBackward;

    void Awake() {
        instance = this;
    }
}
