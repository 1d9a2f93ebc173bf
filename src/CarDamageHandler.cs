/*
 * Takes a fixed amount off the shared truck health when a trigger is entered and ends the game
 * when health reaches zero. A short coroutine gate drops further entries for 0.1 seconds after a
 * hit. This means several triggers entered at almost the same moment cost one hit, not several.
 */
using UnityEngine;
using System.Collections;

public class CarDamageHandler : MonoBehaviour {
	
	public Transform Car;
	public Transform triggerCollider;
    private static CarDamageHandler mScrCarDamageHandlerInstance = null;
    /// <summary>
    /// Health runs from 0 to 1. At 0.03 a hit gives -0.02, which is clamped to 0 and ends the game.
    /// </summary>
    private float mfResistanceFactor = 0.05f;
    private float mfHealImprovementFactor = 0.01f;
    private float mfDamageFactor;
    private CarController mScrCarControllerInstance;
    private bool mbCollsion;
    private bool mbRestart;
    private int micoinCount;
    private int miCoinCountForHealth;
    private float speed = 35.0f;
    private bool CanBeCollide = true;
    void Awake() {
        Instance = this;
    }

    // Use this for initialization
    void Start() {
        mScrCarControllerInstance = CarController.Inctance;
    }

    void OnTriggerEnter(Collider other) {
        if(CanBeCollide)
        {
            // The gate closes now, and the coroutine reopens it 0.1 seconds later.
            StartCoroutine(WaitForCollision());
            CanBeCollide = false;
            DataHandler.TruckHealth -= mfResistanceFactor;
            DataHandler.TruckHealth = Mathf.Clamp01(DataHandler.TruckHealth);
            // Once GameOver is set, later hits at zero still pass the gate but change nothing.
            if (DataHandler.TruckHealth == 0 && !DataHandler.GameOver)
            {
                DataHandler.GameOver = true;
            }
        }

    }

    IEnumerator WaitForCollision()
    {
        yield return new WaitForSeconds(0.1f);
        CanBeCollide = true;
    }


    /// <summary>
    /// A plain stored count; nothing in this class changes it.
    /// </summary>
    public int CoinCollectedForHealth {
        get { return miCoinCountForHealth; }
        set { miCoinCountForHealth = value; }
    }

    IEnumerator Move() {
        int i = 0;
        GetComponent<Rigidbody>().AddExplosionForce(-2, GetComponent<Rigidbody>().position, 0, 0, ForceMode.VelocityChange);
        while (i < 5) {
            yield return null;
            i++;
        }
        GetComponent<Rigidbody>().AddExplosionForce(8, GetComponent<Rigidbody>().position, 0, 0, ForceMode.VelocityChange);
        int rand = UnityEngine.Random.Range(0, 2);
        if (rand == 0) {
            GetComponent<Rigidbody>().AddTorque(Vector3.forward * 60, ForceMode.VelocityChange);

        }


        yield return null;
        yield return null;

    }

    /// <summary>
    /// Only the first assignment takes effect, so the first instance to run Awake stays the
    /// singleton.
    /// </summary>
    public static CarDamageHandler Instance
    {
        get { return mScrCarDamageHandlerInstance; }
        set {
            if (mScrCarDamageHandlerInstance == null) {
                mScrCarDamageHandlerInstance = value;
            }
        }
    }

    private void ResetCarHealth() {
        micoinCount = 0;
        BoxCollider col = triggerCollider.GetComponent<BoxCollider>();
        col.size = new Vector3(3.6f, 2.5f, 1.0f);
    }
}
