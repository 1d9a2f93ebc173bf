/*
 * Drains a shared fuel level kept in DataHandler while draining is switched on and the game is
 * neither over nor paused. It ends the game once the tank is empty and the car's x velocity has
 * fallen below 0.5. ResetFuel refills the tank.
 */
using UnityEngine;

public class FuelHandler : MonoBehaviour {

    #region Inhanced_Variables

    public bool _FuelOver;
    /// <summary>
    /// Fraction of a full tank (1) lost per second, so at 0.01 a full tank lasts 100 seconds of
    /// unpaused draining.
    /// </summary>
    private float mfFuelDecreasingFactor = 0.01f;
    private static FuelHandler mScrFueHandlerInstance = null;
    private CarController mScrCarControllerInstance;
    private Rigidbody mCar;
    private float mfsmallDrumCapacity = 0.1f;
    private float mfBigDrumCapacity = 0.3f;

    #endregion


    #region Base_Funtions

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        mScrCarControllerInstance = CarController.Inctance;
        mCar = rigidbody;
    }

    void Update()
    {
        if (DataHandler.StartFuelDraining)
        {
            if (!DataHandler.GameOver && !DataHandler.GamePause)
            {
                // Scaling by deltaTime keeps drain per second independent of frame rate, and the
                // clamp keeps fuel between 0 and 1.
                DataHandler.RemainingFuel -= mfFuelDecreasingFactor * Time.deltaTime;
                DataHandler.RemainingFuel = Mathf.Clamp01(DataHandler.RemainingFuel);
            }

            if (DataHandler.RemainingFuel <= 0f)
            {
                // Game over waits until x velocity drops under 0.5, so a car still rolling forward
                // can coast on an empty tank.
                if (mCar.velocity.x < 0.5f)
                {
                    _FuelOver = true;
                    DataHandler.RemainingFuel = 0f;
                    DataHandler.GameOver = true;
                }
            }
        }
    }

	#endregion


    #region Custom_Functions

    public static FuelHandler Instance
    {
        get
        {
            return mScrFueHandlerInstance;
        }
        set
        {
            // The first assignment wins, so later instances calling Awake do not replace it.
            if (mScrFueHandlerInstance == null)
            {
                mScrFueHandlerInstance = value;
            }
        }
    }

    public void ResetFuel()
    {
        // 1 is a full tank, matching the 0 to 1 clamp in Update.
        DataHandler.RemainingFuel = 1f;
        _FuelOver = false;
    }

    #endregion

}
