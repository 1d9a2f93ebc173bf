// One test a job of ../shared/jobs.md, on the scene that the example builds, with the rules each rests on.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test works on the shared scene S. Parallel runs are off because DataHandler, the static
/// instances and the engine's object list are shared across tests.
/// </summary>
public class JobTests
{
    // The handlers keep the first instance and the engine's state is static: one scene a run.
    static readonly Scene S = Scene.Build();
    static PlayAreaManager Area => PlayAreaManager.Instance;

    /// <summary>
    /// xUnit makes a new instance before each test, so this reset runs before each one and no test
    /// inherits game over, pause, spent fuel, health, boost or speed.
    /// </summary>
    public JobTests()
    {
        DataHandler.GameOver = DataHandler.GamePause = false;
        DataHandler.RemainingFuel = DataHandler.TruckHealth = 1f;
        DataHandler.RemainingBoost = 0f;
        S.Truck.GetComponent<Rigidbody>().velocity = Vector3.zero;
        // On the first construction this step runs every Start, such as CarController handing over
        // its limits and PlayAreaManager starting the fuel drain. After that it only advances one
        // frame.
        Engine.Step();
    }

    [Fact]
    public void ScoreIsTheFurthestDistanceFromTheStart()
    {
        S.Truck.transform.position = new Vector3(10, 0, 0);
        // Resetting at x 10 makes that the start. At 60.9 the distance is 50.9, and the score text
        // shows 50.
        S.Truck.GetComponent<ScoreHandler>().ResetScore();
        S.Truck.transform.position = new Vector3(60.9f, 0, 0);
        Engine.Step();
        Assert.Equal("50", Area._ScoreText.text);
        // Driving back to 30 leaves the score at 50, because it keeps the furthest distance, not
        // the current one.
        S.Truck.transform.position = new Vector3(30, 0, 0);
        Engine.Step();
        Assert.Equal("50", Area._ScoreText.text);
        Assert.Equal(50.9f, S.Truck.GetComponent<ScoreHandler>().DistanceTravel, 3);
        S.Truck.transform.position = new Vector3(80, 0, 0);
        DataHandler.GamePause = true;
        // While paused the move to 80 is not scored. The next unpaused frame gives 80 - 10 = 70.
        Engine.Step();
        Assert.Equal("50", Area._ScoreText.text);
        DataHandler.GamePause = false;
        Engine.Step();
        Assert.Equal("70", Area._ScoreText.text);
    }

    [Fact]
    public void FuelDrainsFromTheStartAndAnEmptyTankEndsTheGameOnceTheTruckSlowsBelowHalf()
    {
        var truck = S.Truck.GetComponent<Rigidbody>();
        Assert.True(DataHandler.StartFuelDraining);
        float fuel = DataHandler.RemainingFuel;
        // 50 frames are one second, and the tank loses 0.01 of its 0-to-1 range in that time.
        Engine.Step(50);
        Assert.Equal(fuel - 0.01f, DataHandler.RemainingFuel, 4);
        DataHandler.GamePause = true;
        Engine.Step(10);
        Assert.Equal(fuel - 0.01f, DataHandler.RemainingFuel, 4);
        DataHandler.GamePause = false;
        DataHandler.RemainingFuel = 0f;
        // With an empty tank, 0.5 a second does not end the game, but 0.4 does on the next frame.
        truck.velocity = new Vector3(0.5f, 0, 0);
        Engine.Step();
        Assert.False(DataHandler.GameOver);
        truck.velocity = new Vector3(0.4f, 0, 0);
        Engine.Step();
        Assert.True(DataHandler.GameOver);
        Assert.True(FuelHandler.Instance._FuelOver);
        FuelHandler.Instance.ResetFuel();
        Assert.Equal(1f, DataHandler.RemainingFuel);
        Assert.False(FuelHandler.Instance._FuelOver);
    }

    [Fact]
    public void BoostRaisesTheLimitsUntilTheReserveRunsOutThenGivesTheTrucksOwnBack()
    {
        var boost = BoostHandler.Instance;
        var car = CarController.Inctance;
        boost.BoostRemaining = 0.05f;
        // The constructor zeroed the reserve, so two sets of 0.05 add up to 0.1.
        boost.BoostRemaining = 0.05f;
        Assert.Equal(0.1f, DataHandler.RemainingBoost, 4);
        boost.Boost();
        // One Boost call raises the limits to 120/65 and takes 0.02, leaving 0.08.
        Assert.Equal((120f, 65f), (car._MaxForwardSpeed, car._MaxTorque));
        Assert.Equal(0.08f, DataHandler.RemainingBoost, 4);
        // The next four calls use up 0.08, and a later call with nothing left restores 80/45.
        for (int i = 0; i < 6; i++) { boost.Boost(); Engine.Step(); }
        Assert.Equal((80f, 45f), (car._MaxForwardSpeed, car._MaxTorque));
        boost.BoostRemaining = 1f;
        boost.ResetBoost();
        Assert.Equal(0f, DataHandler.RemainingBoost);
    }

    [Fact]
    public void HeadStartLastsJustOverASecondThenTheTrucksOwnLimitsComeBack()
    {
        var car = CarController.Inctance;
        BoostHandler.Instance.HeadStartBoost();
        // 45 frames are 0.9 s, still inside the head start; 10 more reach 1.1 s, past its end.
        Engine.Step(45);
        Assert.Equal((170f, 90f), (car._MaxForwardSpeed, car._MaxTorque));
        Engine.Step(10);
        Assert.Equal((80f, 45f), (car._MaxForwardSpeed, car._MaxTorque));
    }

    [Fact]
    public void HitsCostHealthAtMostOnceATenthOfASecondAndNoHealthEndsTheGame()
    {
        var rock = Scene.Thing("Rock", 0);
        // Six frames are 0.12 s, longer than the tenth-of-a-second gap, so an earlier hit cannot
        // block the next one.
        Engine.Step(6);
        S.Truck.SendMessage("OnTriggerEnter", rock);
        // Both hits land in the same frame, so only one costs the 0.05.
        S.Truck.SendMessage("OnTriggerEnter", rock);
        Assert.Equal(0.95f, DataHandler.TruckHealth, 4);
        Engine.Step(6);
        DataHandler.TruckHealth = 0.03f;
        // A 0.05 hit on 0.03 of health stops at 0, not below it, and ends the game.
        S.Truck.SendMessage("OnTriggerEnter", rock);
        Assert.Equal(0f, DataHandler.TruckHealth);
        Assert.True(DataHandler.GameOver);
    }

    [Fact]
    public void StarIsHiddenCountedAndPlaysItsEffectWhereItWas()
    {
        var star = Scene.Thing("Star", 7, "Star");
        int stars = Area._StarCount;
        S.Detector.SendMessage("OnTriggerEnter", star);
        // The star is hidden by deactivating its object, and its effect plays where the star
        // stood.
        Assert.False(star.gameObject.activeSelf);
        Assert.Equal(stars + 1, Area._StarCount);
        Assert.True(ParticleManager._Instance._StarsParticle.isPlaying);
        Assert.Equal(star.transform.position, ParticleManager._Instance._StarsParticle.transform.position);
    }

    [Fact]
    public void CheckpointIsSavedOnceAndShowsItsEffectFromTheSecondOn()
    {
        var first = Scene.Thing("CheckPoint", 20, "CheckPoint");
        var second = Scene.Thing("CheckPoint", 40, "CheckPoint");
        var effect = ParticleManager._Instance._CheckPointParticle;
        S.Top.SendMessage("OnTriggerEnter", first);
        // A reached checkpoint has its collider disabled, so the same one is not saved again.
        Assert.False(first.enabled);
        Assert.Equal(first.transform.position, Area.CurTrackData.LatestCheckPoint);
        Assert.False(effect.isPlaying);
        S.Top.SendMessage("OnTriggerEnter", second);
        Assert.Equal(second.transform.position, Area.CurTrackData.LatestCheckPoint);
        Assert.True(effect.isPlaying);
        // The effect keeps the checkpoint's x but takes the top collider's height, here 2.
        Assert.Equal(new Vector3(40, S.Top.transform.position.y, 0), effect.transform.position);
    }

    [Fact]
    public void TopCountsDynamicAndUntaggedHitsAndBottomCountsLayer12()
    {
        int crashes = Area._CrashCount;
        foreach (var tag in new[] { "DynamicObject", "Untagged", "DT", "DTR", "Particle" })
            S.Top.SendMessage("OnTriggerEnter", Scene.Thing("Hit", 0, tag));
        // Of the five tags, only DynamicObject and Untagged count as crashes.
        Assert.Equal(crashes + 2, Area._CrashCount);
        S.Bottom.SendMessage("OnTriggerEnter", Scene.Thing("Path", 0, layer: 12));
        S.Bottom.SendMessage("OnTriggerEnter", Scene.Thing("Ground", 0, layer: 8));
        // On the bottom, the thing on layer 12 counts and the one on layer 8 does not.
        Assert.Equal(crashes + 3, Area._CrashCount);
    }

    [Fact]
    public void AfterGameOverStarsCheckpointsAndCrashesDoNotReact()
    {
        DataHandler.GameOver = true;
        int stars = Area._StarCount, crashes = Area._CrashCount;
        var star = Scene.Thing("Star", 0, "Star");
        var checkpoint = Scene.Thing("CheckPoint", 0, "CheckPoint");
        S.Detector.SendMessage("OnTriggerEnter", star);
        S.Top.SendMessage("OnTriggerEnter", checkpoint);
        S.Top.SendMessage("OnTriggerEnter", Scene.Thing("Rock", 0));
        S.Bottom.SendMessage("OnTriggerEnter", Scene.Thing("Path", 0, layer: 12));
        // After game over the star stays shown, the checkpoint keeps its collider and neither
        // count moves. The constructor clears GameOver for the next test.
        Assert.True(star.gameObject.activeSelf);
        Assert.True(checkpoint.enabled);
        Assert.Equal(stars, Area._StarCount);
        Assert.Equal(crashes, Area._CrashCount);
    }

    [Fact]
    public void DriverLeansWhileAControlIsHeldAndDriftsBackWhenNoneIs()
    {
        var animator = PlayerController.Instance._maPlayerClip;
        InputHandler.instance.mbRotateForward = true;
        Engine.Step(20);
        // Held for 20 frames, the lean is between 1 and 1.27. After 40 frames the other way it
        // mirrors that, and 40 frames with no control bring it back to within 0.11 of 0.
        Assert.InRange(animator.GetFloat("Direction"), 1f, 1.27f);
        InputHandler.instance.mbRotateForward = false;
        InputHandler.instance.mbRotateBackward = true;
        Engine.Step(40);
        Assert.InRange(animator.GetFloat("Direction"), -1.27f, -1f);
        InputHandler.instance.mbRotateBackward = false;
        Engine.Step(40);
        Assert.InRange(animator.GetFloat("Direction"), -0.11f, 0.11f);
    }

    [Fact]
    public void ObstacleMovesAlongItsAxisAndTurnsAtTheEdges()
    {
        var obstacle = new GameObject("MovingCar");
        var translate = obstacle.AddComponent<SimpleTranslate>();
        translate._Axis = eLocalAxis.z;
        translate._LocalSpace = false;
        Engine.Step(10);
        // One unit in 10 frames of 0.02 s is 5 units a second. Each edge collider reverses it, so
        // 5 frames move it 0.5 back and then 0.5 forward again.
        Assert.Equal(1f, obstacle.transform.position.z, 3);
        obstacle.SendMessage("OnTriggerEnter", Scene.Thing("MCRightCollider", 0));
        Engine.Step(5);
        Assert.Equal(0.5f, obstacle.transform.position.z, 3);
        obstacle.SendMessage("OnTriggerEnter", Scene.Thing("MCLeftCollider", 0));
        Engine.Step(5);
        Assert.Equal(1f, obstacle.transform.position.z, 3);
    }

    [Fact]
    public void ExplosionPushesAndSpinsBodiesInItsRadiusThenIsGone()
    {
        // The crate is 2 units from an explosion placed at 1000, inside the radius of 5 and far
        // from the shared truck, which the push would otherwise disturb.
        var crate = Scene.Thing("Crate", 1002).gameObject.AddComponent<Rigidbody>();
        var explosion = new GameObject("Explosion");
        explosion.transform.position = new Vector3(1000, 0, 0);
        var blast = explosion.AddComponent<Explosionscript>();
        blast.radius = 5;
        blast.power = 10;
        blast.DestroyTime = 0.5f;
        Engine.Step();
        Assert.True(crate.velocity.x > 0);
        Assert.NotEqual(Vector3.zero, crate.angularVelocity);
        // 30 more frames are 0.6 s, past the DestroyTime of 0.5, and the implicit bool of a
        // destroyed object is false.
        Engine.Step(30);
        Assert.False(explosion);
    }

    [Fact]
    public void BodyHitIsLogged()
    {
        var log = new StringWriter();
        var console = Console.Out;
        // Console.Out is swapped only around the message, so the capture holds just what is
        // written during the body collision.
        Console.SetOut(log);
        S.Truck.SendMessage("OnCollisionEnter", new Collision());
        Console.SetOut(console);
        Assert.Contains("Car Body Hitted.....", log.ToString());
    }
}
