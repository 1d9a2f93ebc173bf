/*
 * Raises the car controller's speed and torque limits for a boost and puts back the stored normal
 * limits when it ends. The boost budget lives in DataHandler and is shared with anything else that
 * reads it. NormalSpeed must run before any boost ends, or EndBoost sets both limits to zero.
 * HeadStartBoost sets higher limits, and Update puts them back after one second of play.
 */
using UnityEngine;

public class BoostHandler : MonoBehaviour {

	
    /// <summary>
    /// Singleton backing field; the Instance setter keeps the first value it is given.
    /// </summary>
    private static BoostHandler mScrBoostHandlerInstance = null;
    private float mfRemainingBoostTime;
    private float mfBoostDecreasingFactor = 1f;
    private float mfCarNormalSpeed;
    private float mfCarNormalAcc;

    float mftime;
    private bool mbHeadStartBoost;
    private CarController mScrCarControllerInstance;

    void Awake() {
        Instance = this;
    }

    // Use this for initialization
    void Start() {
        mScrCarControllerInstance = CarController.Inctance;
    }

    // Update is called once per frame
    void Update() {
		// The head-start timer pauses during game over, so the raised limits stay until play
		// resumes.
		if(!DataHandler.GameOver){
			if (mbHeadStartBoost)
			{
				mftime += Time.deltaTime;
				if (mftime>1)
				{
					mbHeadStartBoost = false;
					mftime = 0;
					EndBoost();
				}
			}
		}
    }

    public void Boost() {
        StartBoost();
        if (DataHandler.RemainingBoost > 0) {
            // The budget can go slightly negative: with 0.01 left and a deltaTime of 0.02 it
            // becomes -0.01, and the next call ends the boost.
            DataHandler.RemainingBoost -= mfBoostDecreasingFactor * Time.deltaTime;
        }
        else {
            // StartBoost has just raised the limits in this same call, so the net effect is the
            // normal limits.
            EndBoost();
        }
    }
    public static BoostHandler Instance
    {
        get { return mScrBoostHandlerInstance; }

        set {
            if (mScrBoostHandlerInstance == null) {
                mScrBoostHandlerInstance = value;
            }
        }
    }
    public void HeadStartBoost()
    {
        mbHeadStartBoost = true;
        mScrCarControllerInstance._MaxForwardSpeed = 170;
        mScrCarControllerInstance._MaxTorque = 90;
    }
    public void StartBoost() {
        mScrCarControllerInstance._MaxForwardSpeed = 120;
        mScrCarControllerInstance._MaxTorque = 65;
    }

    public void EndBoost() {
        mScrCarControllerInstance._MaxForwardSpeed = mfCarNormalSpeed;
        mScrCarControllerInstance._MaxTorque = mfCarNormalAcc;
    }

    public void NormalSpeed(float acc, float speed) {
        mfCarNormalAcc= acc;
        mfCarNormalSpeed = speed;
    }
    public float BoostRemaining {
        get {
            return DataHandler.RemainingBoost;
        }
        set {
            // This adds rather than assigns, so setting 5 grants five more units.
            DataHandler.RemainingBoost += value;
        }
    }
    public void ResetBoost() {
        DataHandler.RemainingBoost = 0;
    }
}
