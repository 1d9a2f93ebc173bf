/*
 * Measures how far this object has moved along x from its start position. Each unpaused frame it
 * turns that distance into an integer score using a multiplier and passes the score to
 * PlayAreaManager. Distance only updates when x is at or past the furthest x seen so far, so
 * moving back leaves the score unchanged. ResetScore restarts measuring from the current position.
 */
using UnityEngine;

public class ScoreHandler : MonoBehaviour {

    #region Inhanced_Variables

    public Transform _Car;
    public GUIText _DistanceTravelText;

    private float mfMaxScoreMultplier = 1f;
    private float mfCurScoreMultplier = 1f;
    private float mfDistanceTravel;
    private float mfMultplierDistance = 100f;

    private float mfStartPosition;
    private float mfPrevPosition;
    private float mfCheckPoint;
    private float mfTimeForMinToMax;
    private float mfSpeed;
    private int miScore;

    private CarController mScrCarControllerInstance;
    private static ScoreHandler mScrScoreHandler = null;

    #endregion


    #region Base_Functions

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // Whatever was set in the inspector is replaced by this object's own transform.
        _Car = transform;
        mfStartPosition = _Car.position.x;
        mfPrevPosition = mfStartPosition;

        mScrCarControllerInstance = CarController.Inctance;
        mfSpeed = 1f / mfTimeForMinToMax;
    }

    void Update()
    {
        if (DataHandler.GamePause)
            return;
         
        // MoveTowards moves the multiplier toward the maximum by at most mfSpeed times deltaTime,
        // and the int cast keeps only the whole part.
        mfCurScoreMultplier = (int)Mathf.MoveTowards(mfCurScoreMultplier, mfMaxScoreMultplier,
                                                     mfSpeed * Time.deltaTime);
       
        DistanceCalculater();
    }

    #endregion


    #region Custom_Functions

    public float DistanceTravel
    {
        get
        {
            return mfDistanceTravel;
        }
    }

    public static ScoreHandler Instance
    {
        get
        {
            return mScrScoreHandler;
        }
        set
        {
            if (mScrScoreHandler == null)
            {
                mScrScoreHandler = value;
            }
        }
    }

    void DistanceCalculater()
    {
        // mfPrevPosition holds the furthest x reached. If the car is at 5 and then at 3, 3 is less
        // than 5, so nothing updates and the distance stays 5.
        if (mfPrevPosition <= _Car.position.x)
        {
            // Distance is taken from the start position rather than summed each frame, so a start
            // of 2 and an x of 12 give 10.
            mfDistanceTravel = _Car.position.x - mfStartPosition;

            mfPrevPosition = _Car.position.x;
            // A distance of 10.7 with a multiplier of 1 gives a score of 10.
            miScore = (int)(mfDistanceTravel * mfCurScoreMultplier);
           

            // The null check lets scoring run without a PlayAreaManager in the scene.
            if(PlayAreaManager.Instance != null)
            {
                PlayAreaManager.Instance.UpdateScore(miScore,false);
            }
        }
    }

    public void ResetScore()
    {
        // mfDistanceTravel is left as is until the next forward update.
        mfStartPosition = _Car.position.x;
        mfPrevPosition = mfStartPosition;
        mfCurScoreMultplier = 1f;
    }

    #endregion
}
