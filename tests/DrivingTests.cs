/*
 * Drives the vehicle scene through World and Host by pressing and clicking named buttons, setting
 * axes, platform and wheel rpm by hand and letting time pass, then reads back GameManager,
 * PlayerVehicle, the wheel colliders, the SoundManager audio loop and the main camera. The
 * expected numbers fix the timing of the accelerator, the gear choices, steering angles, the
 * rigidbody push and the camera views.
 */
using UnityEngine;
using Xunit;

public class DrivingTests
{
    /// <summary>
    /// Each use calls World.Get again instead of keeping an object, so it reads the vehicle of
    /// whatever scene the test last loaded.
    /// </summary>
    static PlayerVehicle Vehicle => World.Get<PlayerVehicle>("Vehicle");

    /// <summary>
    /// The tests treat this source as the engine loop: it plays while accelerating, stops on
    /// braking and swaps between the forward and reverse clips.
    /// </summary>
    static AudioSource Loop => World.Get<AudioSource>("SoundManager");

    [Fact]
    public void AcceleratorHoldsAccelerationUntilHalfASecondAfterRelease()
    {
        GameManager manager = World.Level();
        GameObject sound = World.Get<Accelerator>("Accelerator").sound;
        World.Do("press Accelerator");
        Assert.True(manager.accelerating);
        Assert.True(sound.activeSelf);

        // The hold after release is pinned between 0.45 and 0.55 seconds: still accelerating after
        // 0.45 although the sound object is already off, and no longer after another 0.1.
        World.Do("release Accelerator", "wait 0.45");
        Assert.True(manager.accelerating);
        Assert.False(sound.activeSelf);
        World.Do("wait 0.1");
        Assert.False(manager.accelerating);

        // AutoAccelerate toggles: the first click keeps acceleration on for a whole second with
        // nothing pressed, and the second lets it lapse within 0.6 seconds, just past the same
        // half-second hold.
        World.Do("click AutoAccelerate", "wait 1");
        Assert.True(manager.accelerating);
        World.Do("click AutoAccelerate", "wait 0.6");
        Assert.False(manager.accelerating);
    }

    [Fact]
    public void BrakeStopsTheEngineLoopTheGearAndTheTrail()
    {
        GameManager manager = World.Level();
        Vehicle.FrontLeftWheel.rpm = 30;
        Vehicle.CurrentGear = 2;
        World.Do("press Accelerator");
        Assert.True(Loop.isPlaying);
        Assert.NotNull(Vehicle.trailHolderRight.GetComponentInChildren<ParticleSystem>());

        // Braking straight after release drops accelerating at once, without the half-second hold,
        // and also stops the loop, resets gear 2 to 0, removes the trail particles and sets front
        // brake torque to 40, which falls to 10 after release.
        World.Do("release Accelerator", "press Brake");
        Assert.False(manager.accelerating);
        Assert.False(Loop.isPlaying);
        Assert.Equal(40f, Vehicle.FrontLeftWheel.brakeTorque);
        Assert.Equal(40f, Vehicle.FrontRightWheel.brakeTorque);
        Assert.Equal(0, Vehicle.CurrentGear);
        Assert.Null(Vehicle.trailHolderRight.GetComponentInChildren<ParticleSystem>());

        World.Do("release Brake");
        Assert.Equal(10f, Vehicle.FrontLeftWheel.brakeTorque);

        AudioSource engine = World.Get<AudioSource>("Vehicle");
        engine.Play();
        Vehicle.StopSound();
        Assert.False(engine.isPlaying);
    }

    [Fact]
    public void ShiftingChoosesTheForwardOrReverseLoop()
    {
        GameManager manager = World.Level();
        // Reverse shows as manager.currentGear 1 and forward as 0; this is the manager's value,
        // separate from Vehicle.CurrentGear checked in the other tests.
        World.Do("click ShiftReverse", "press Accelerator");
        Assert.Equal(1, manager.currentGear);
        Assert.Equal(Constants.SFX_REVERSE, Loop.clip.name);

        // With the accelerator still held, shifting forward swaps the loop to the running clip
        // within 0.05 seconds and it keeps playing.
        World.Do("click ShiftForward", "wait 0.05");
        Assert.Equal(0, manager.currentGear);
        Assert.Equal(Constants.SFX_RUNNING, Loop.clip.name);
        Assert.True(Loop.isPlaying);
    }

    [Fact]
    public void DriveModelShiftsUpAndDrivesWithTheNewRatio()
    {
        World.Level();
        Vehicle.FrontLeftWheel.rpm = 1000;
        Vehicle.FrontRightWheel.rpm = 1000;
        World.Do("axis Vertical 1", "press Accelerator");

        // Worked case: with 1000 rpm on both front wheels and vertical input 1, the engine reports
        // 2000 rpm, gear 1 and torque 50 on each front wheel; the start sound counts once now and
        // still once half a second later, so it is not restarted each frame.
        Assert.Equal(1, World.Playing(Constants.SFX_ENGINE_START));
        Assert.Equal(2000f, Vehicle.GetRPM());
        Assert.Equal(1, Vehicle.CurrentGear);
        Assert.Equal(50f, Vehicle.FrontLeftWheel.motorTorque);
        Assert.Equal(50f, Vehicle.FrontRightWheel.motorTorque);
        Assert.True(EffectManager.IsEffectPlaying(GameManager.Instance.prefabs.fxTrail, Vehicle.trailHolderRight));
        World.Do("wait 0.5");
        Assert.Equal(1, World.Playing(Constants.SFX_ENGINE_START));
    }

    [Theory]
    [InlineData(2, 300, 0)]
    [InlineData(1, 100, 1)]
    public void GearsShiftDownOrStayWithTheWheelRpm(int gear, float rpm, int expected)
    {
        World.Level();
        Vehicle.CurrentGear = gear;
        Vehicle.FrontLeftWheel.rpm = rpm;
        Vehicle.FrontRightWheel.rpm = rpm;
        // One 0.02-second wait per case: gear 2 with 300 wheel rpm falls to 0, while gear 1 at 100
        // rpm stays in 1.
        World.Do("wait 0.02");
        Assert.Equal(expected, Vehicle.CurrentGear);
    }

    [Fact]
    public void SteeringIsClampedOnFrontWheelsForwardAndRearWheelsBackward()
    {
        GameManager manager = World.Level();
        // On the iPhone platform the steering follows manager.acumWheelRotation: -500 gives 28
        // degrees on the front wheels while they roll forward and leaves the rear at 0.
        Host.Platform = RuntimePlatform.IPhonePlayer;
        manager.acumWheelRotation = -500;
        World.Do("wait 0.02");
        Assert.Equal(28f, Vehicle.FrontLeftWheel.steerAngle, 3);
        Assert.Equal(0f, Vehicle.BackLeftWheel.steerAngle);

        // Once the front wheel turns backward at -10 rpm the steering moves to the rear: a wheel
        // rotation of 100 gives 8 degrees there and 0 at the front.
        Vehicle.FrontLeftWheel.rpm = -10;
        manager.acumWheelRotation = 100;
        World.Do("wait 0.02");
        Assert.Equal(0f, Vehicle.FrontRightWheel.steerAngle);
        Assert.Equal(8f, Vehicle.BackRightWheel.steerAngle, 3);

        // On Linux the Horizontal axis steers instead: value 1 gives -10 on the rear while rolling
        // backward, and +10 on the front once the rpm is positive again.
        Host.Platform = RuntimePlatform.LinuxPlayer;
        World.Do("axis Horizontal 1");
        Assert.Equal(-10f, Vehicle.BackRightWheel.steerAngle);
        Vehicle.FrontLeftWheel.rpm = 10;
        World.Do("wait 0.02");
        Assert.Equal(10f, Vehicle.FrontLeftWheel.steerAngle);
        Assert.Equal(0f, Vehicle.BackLeftWheel.steerAngle);
    }

    [Fact]
    public void RigidBodyIsPushedTurnedAndStopped()
    {
        GameManager manager = World.Menu();
        GameObject car = Scenes.Make("Car");
        Rigidbody body = car.AddComponent<Rigidbody>();
        PhyshicsMovement movement = car.AddComponent<PhyshicsMovement>();
        // The wheel rotation is set before accelerating, so this first frame checks that nothing
        // turns the body while it is not being driven.
        manager.acumWheelRotation = -300;
        Host.Frame();
        Assert.Equal(0f, car.transform.eulerAngles.y);

        manager.accelerating = true;
        Host.Frame();
        // One frame with accelerating on sets the forward speed to 50000/60, about 833.3; the
        // expected yaw is 200 × 0.00001 × 833.3 = 1.667 radians, about 95.5 degrees.
        Assert.Equal(50000f / 60f, body.velocity.z, 1);
        Assert.Equal(200f * 0.00001f * 50000f / 60f * Mathf.Rad2Deg, car.transform.eulerAngles.y, 1);

        // After the brake zeroes the speed, turning the body to 90 degrees yaw and running one
        // more frame pushes the same 833.3 along world x, so the push follows the body's facing.
        movement.PressBrake();
        Assert.Equal(0f, body.velocity.magnitude);
        car.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
        Host.Frame();
        Assert.Equal(50000f / 60f, body.velocity.x, 1);
    }

    [Fact]
    public void CameraViewsCycleAndTheStoredViewReturns()
    {
        GameManager manager = World.Level();
        Vehicle vehicle = World.Get<Vehicle>("Vehicle");
        Camera camera = Camera.main;
        Assert.Same(vehicle.cameraTarget.transform, camera.GetComponent<SmoothFollow>().target);
        Assert.Equal(1f, AudioListener.volume);
        // After 3 seconds the follow has settled 8 units away horizontally and 4 units above the
        // target (offset is target minus camera), facing it, since forward minus the unit offset
        // has length 0.
        World.Do("wait 3");
        Vector3 offset = vehicle.cameraTarget.transform.position - camera.transform.position;
        Assert.Equal(8f, Mathf.Sqrt(offset.x * offset.x + offset.z * offset.z), 2);
        Assert.Equal(-4f, offset.y, 1);
        Assert.Equal(0f, (camera.transform.TransformDirection(Vector3.forward) - offset / offset.magnitude).magnitude, 3);

        // Views cycle through three: the next two parent the camera to the vehicle at
        // cameraTransform2 and then cameraTransform3 with the SmoothFollow target cleared, and the
        // third click wraps to view 0 and unparents it.
        World.Do("click ButtonSwitchCamera");
        Assert.Equal(1, manager.GetCurrentCameraIndex());
        Assert.Same(vehicle.transform, camera.transform.parent);
        Assert.Null(camera.GetComponent<SmoothFollow>().target);
        Assert.Equal(vehicle.cameraTransform2.position.z, camera.transform.position.z);
        World.Do("click ButtonSwitchCamera");
        Assert.Equal(vehicle.cameraTransform3.position.z, camera.transform.position.z);
        World.Do("click ButtonSwitchCamera");
        Assert.Equal(0, manager.GetCurrentCameraIndex());
        Assert.Null(camera.transform.parent);

        // The chosen view survives a level load: index 2 set before LoadLevel(0) puts the new
        // scene's camera on its vehicle's cameraTransform3, so vehicle and camera are looked up
        // afresh after 3.5 seconds.
        manager.SetCurrentCameraIndex(2);
        manager.LoadLevel(0);
        Host.Run(3.5f);
        Assert.Same(GameObject.Find("Vehicle").transform, Camera.main.transform.parent);
        Assert.Equal(World.Get<Vehicle>("Vehicle").cameraTransform3.position.z, Camera.main.transform.position.z);

        // With the pivot at (0, 0, 10), one second of RotateCamera tilts the orbit about x by
        // 2.4/60, which is 0.04 degrees.
        RotateCamera orbit = Scenes.Add<RotateCamera>("Orbit");
        orbit.target = Scenes.Make("Pivot").transform;
        orbit.target.position = new Vector3(0f, 0f, 10f);
        World.Do("wait 1");
        Assert.Equal(2.4f / 60f, orbit.transform.eulerAngles.x, 3);
    }

    [Fact]
    public void WheelMeshesSpinSteerAndLeaveSlipMarks()
    {
        World.Menu();
        WheelCollider collider = Scenes.Add<WheelCollider>("Collider");
        collider.rpm = 10;
        collider.steerAngle = 30;
        collider.groundHit.sidewaysSlip = 2f;
        GameObject slip = Host.Prefab("Slip");
        WheelAlignScript steered = Scenes.Add<WheelAlignScript>("Steered");
        steered.CorrespondingCollider = collider;
        steered.SlipPrefab = slip;
        wheelRotation spinning = Scenes.Add<wheelRotation>("Spinning");
        spinning.CorrespondingCollider = collider;
        Host.Run(0.5f);

        // 10 rpm is 60 degrees per second, so 0.5 seconds gives the 30 degrees both meshes hold;
        // only the WheelAlignScript mesh also takes the collider's 30-degree steer as its yaw.
        Assert.Equal(30f, steered.RotationValue, 1);
        Assert.Equal(30f, spinning.RotationValue, 1);
        Assert.Equal(30f, steered.transform.eulerAngles.y, 1);
        Assert.Equal(0f, spinning.transform.eulerAngles.y, 1);
        // A sideways slip of 2 leaves 30 Slip clones after half a second; with the slip at 1 the
        // count stays at 30 over the next half second.
        Assert.Equal(30, System.Linq.Enumerable.Count(Host.Objects, go => go.name == "Slip(Clone)"));
        collider.groundHit.sidewaysSlip = 1f;
        Host.Run(0.5f);
        Assert.Equal(30, System.Linq.Enumerable.Count(Host.Objects, go => go.name == "Slip(Clone)"));
    }
}
