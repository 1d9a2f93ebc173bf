/*
 * Feeds lean input from InputHandler into the Animator's Direction parameter each frame; Instance
 * holds the last awakened controller.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public static PlayerController Instance = null;
    void Awake()
    {
        Instance = this;
    }

    private float mfPlayerLeanForward;
    public Animator _maPlayerClip;
    private float mfLeanRate = 8f;

    void Start()
    {
        _maPlayerClip = GetComponent<Animator>();
    }

    void Update()
    {
        // Direction
        if (InputHandler.instance.mbRotateForward && mfPlayerLeanForward < 1.1f)
        {
            // Forward wins if both flags are set; checking before adding lets the value pass 1.1
            // by one frame's step.
            mfPlayerLeanForward += Time.deltaTime * mfLeanRate;
        }
        else if (InputHandler.instance.mbRotateBackward && mfPlayerLeanForward > -1.1f)
        {
            mfPlayerLeanForward -= Time.deltaTime * mfLeanRate;
        }
        else
        {
            // With no input, lean decays toward zero at about 5.33 per second without clamping, so
            // it can flicker around zero.
            if (mfPlayerLeanForward < 0)
            {
                mfPlayerLeanForward += Time.deltaTime * (mfLeanRate / 1.5f);
            }
            if (mfPlayerLeanForward > 0)
            {
                mfPlayerLeanForward -= Time.deltaTime * (mfLeanRate / 1.5f);
            }
        }

        _maPlayerClip.SetFloat("Direction", mfPlayerLeanForward);
    }
}
