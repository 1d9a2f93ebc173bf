// The start: does Unity's part for the game's scripts. It builds the scene as the game lays it out,
// plays frames, and delivers the contacts and the player's controls that Unity would.
using System;
using UnityEngine;

/// <summary>
/// Holds the four truck objects that Main and the tests send contacts to. Build makes the whole
/// scene, and each Awake sets its class's static instance during AddComponent, so calling Build
/// again points the shown managers' instances at the new objects.
/// </summary>
public class Scene
{
    public GameObject Truck, Top, Bottom, Detector;

    public static Scene Build()
    {
        var playArea = new GameObject("PlayArea");
        // Awake runs inside AddComponent, so PlayAreaManager.Instance is set on this line, and its
        // score text lives on the same object.
        playArea.AddComponent<PlayAreaManager>()._ScoreText = playArea.AddComponent<GUIText>();
        var particles = playArea.AddComponent<ParticleManager>();
        particles._StarsParticle = new GameObject("StarsParticle").AddComponent<ParticleSystem>();
        particles._CheckPointParticle = new GameObject("CheckPointParticle").AddComponent<ParticleSystem>();
        playArea.AddComponent<InputHandler>();

        var scene = new Scene { Truck = new GameObject("Truck"), Top = new GameObject("TopCollider"),
            Bottom = new GameObject("BottomCollider"), Detector = new GameObject("Detector") };
        scene.Truck.AddComponent<Rigidbody>();
        scene.Truck.AddComponent<Collider>();
        var car = scene.Truck.AddComponent<CarController>();
        // These are the normal limits CarController hands to BoostHandler in Start. Start runs
        // only on the first Engine.Step, so the limits must be set before any step.
        car._MaxForwardSpeed = 80;
        car._MaxTorque = 45;
        scene.Truck.AddComponent<BoostHandler>();
        scene.Truck.AddComponent<FuelHandler>();
        scene.Truck.AddComponent<ScoreHandler>();
        scene.Truck.AddComponent<CarDamageHandler>();
        scene.Truck.AddComponent<TruckDamage>();
        // The tests expect the checkpoint effect to play at the checkpoint's x with the top
        // collider's height, so this y of 2 shows up there.
        scene.Top.transform.position = new Vector3(0, 2, 0);
        scene.Top.AddComponent<Collider>();
        scene.Top.AddComponent<TruckTopCollision>();
        scene.Bottom.AddComponent<Collider>();
        scene.Bottom.AddComponent<BottomCollider>();
        scene.Detector.AddComponent<Collider>();
        scene.Detector.AddComponent<CollectableDetector>();
        // The player object is not kept in Scene; Play reaches its animator through
        // PlayerController.Instance.
        var player = new GameObject("Player");
        player.AddComponent<Animator>();
        player.AddComponent<PlayerController>();
        return scene;
    }

    // Something in the world that a contact can come from.
    public static Collider Thing(string name, float x, string tag = "Untagged", int layer = 0)
    {
        // Tag and layer are set by the initializer after the constructor. x places the thing along
        // the one axis the track uses, with y and z left at 0.
        var thing = new GameObject(name) { tag = tag, layer = layer };
        thing.transform.position = new Vector3(x, 0, 0);
        return thing.AddComponent<Collider>();
    }

    static void Play(string what, int frames = 1)
    {
        // With the fixed 0.02 s frame, 50 frames make one second and 55 make 1.1 s, as the labels
        // in Main say.
        Engine.Step(frames);
        var car = CarController.Inctance;
        var area = PlayAreaManager.Instance;
        Console.WriteLine($"{what}: score {area._ScoreText.text}, fuel {DataHandler.RemainingFuel:F3}, " +
            $"boost {DataHandler.RemainingBoost:F2}, health {DataHandler.TruckHealth:F2}, stars {area._StarCount}, " +
            $"crashes {area._CrashCount}, limits {car._MaxForwardSpeed}/{car._MaxTorque}, " +
            $"lean {PlayerController.Instance._maPlayerClip.GetFloat("Direction"):F2}, game over {DataHandler.GameOver}");
    }

    static void Main()
    {
        var scene = Build();
        var boost = scene.Truck.GetComponent<BoostHandler>();
        scene.Truck.GetComponent<Rigidbody>().velocity = new Vector3(10, 0, 0);
        // At 10 units a second the truck moves 0.2 a frame, so it is 10 units on after these 50
        // frames.
        Play("driving 1 s at 10/s", 50);
        InputHandler.instance.mbRotateForward = true;
        Play("lean forward held", 10);
        InputHandler.instance.mbRotateForward = false;
        Play("lean released", 10);

        // The boost test expects each set to add to the reserve that DataHandler.RemainingBoost
        // reports, rather than replace it.
        boost.BoostRemaining = 0.3f;
        boost.Boost();
        Play("boost held");
        // The boost test shows each Boost call using 0.02, so a reserve of 0.3 lasts 15 calls. The
        // 21 calls here empty it, and the limits return to 80/45.
        for (int i = 0; i < 20; i++) { boost.Boost(); Engine.Step(); }
        Play("boost held 20 frames more");
        // The head-start test expects 170/90 still after 0.9 s and 80/45 after 1.1 s, which the
        // next Play reaches.
        boost.HeadStartBoost();
        Play("head start");
        Play("head start, 1.1 s on", 55);

        scene.Detector.SendMessage("OnTriggerEnter", Thing("Star", 15, "Star"));
        Play("star");
        // In the checkpoint test the first checkpoint is only saved, and the effect plays from the
        // second on, here at (30, 2, 0).
        scene.Top.SendMessage("OnTriggerEnter", Thing("CheckPoint", 20, "CheckPoint"));
        scene.Top.SendMessage("OnTriggerEnter", Thing("CheckPoint", 30, "CheckPoint"));
        Play($"two checkpoints, latest at {PlayAreaManager.Instance.CurTrackData.LatestCheckPoint}, effect at " +
            ParticleManager._Instance._CheckPointParticle.transform.position);
        var rock = Thing("Rock", 32);
        // The top collider counts an untagged thing as a crash. The body loses health at most once
        // a tenth of a second, and a body collision is logged.
        scene.Top.SendMessage("OnTriggerEnter", rock);
        scene.Truck.SendMessage("OnTriggerEnter", rock);
        scene.Truck.SendMessage("OnCollisionEnter", new Collision());
        Play("rock on the top and the body");
        // Only layer 12 counts as a crash for the bottom collider.
        scene.Bottom.SendMessage("OnTriggerEnter", Thing("Path", 33, layer: 12));
        Play("bottom on the path");

        var obstacle = new GameObject("MovingCar");
        obstacle.AddComponent<SimpleTranslate>();
        Engine.Step(10);
        obstacle.SendMessage("OnTriggerEnter", Thing("MCRightCollider", 1));
        Engine.Step(5);
        Console.WriteLine($"moving obstacle: 10 frames on, back 5 from the right edge: at {obstacle.transform.position}");

        var explosion = new GameObject("Explosion");
        explosion.transform.position = scene.Truck.transform.position - new Vector3(2, 0, 0);
        var blast = explosion.AddComponent<Explosionscript>();
        blast.radius = 5;
        blast.power = 10;
        blast.DestroyTime = 0.5f;
        // 30 frames are 0.6 s, past the DestroyTime of 0.5, so (bool)explosion prints false.
        Engine.Step(30);
        var truck = scene.Truck.GetComponent<Rigidbody>();
        Console.WriteLine($"explosion: truck velocity {truck.velocity}, spin {truck.angularVelocity}, " +
            $"explosion still there: {(bool)explosion}");
    }
}
