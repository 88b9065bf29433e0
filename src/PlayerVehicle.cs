using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Front-wheel-drive vehicle. Torque is divided by the current gear ratio, steering comes from the
/// accumulated wheel rotation, and one looped engine sound is managed through SoundManager.
/// </summary>
public class PlayerVehicle : MonoBehaviour
{

    // Variables for player wheel colliders and wheel objects
    public WheelCollider FrontLeftWheel;
    public WheelCollider FrontRightWheel;
    public WheelCollider BackLeftWheel;
    public WheelCollider BackRightWheel;
    public Transform wheelFLTrans;
    public Transform wheelFRTrans;

    public GameObject trailHolderRight;

    // Variables for player vehicle physics (gear ratios, rpm)
    public float[] GearRatio;
    public int CurrentGear;
    private float EngineTorque = 100.0f;
    public float MaxEngineRPM = 3000.0f;
    public float MinEngineRPM = 1000.0f;
    private float EngineRPM = 0.0f;
    private float MaxWheelRPM = 500.0f;
    private float MinWheelRPMForSound = 5f;


    // Variables for vehicle engine sounds
    public AudioClip runningSound;
    const float LOOP_SOUND_TIME = 2.7f;
    bool playingSound;
    float soundTimer;
    AudioSource audioSource;
    bool startSoundPlayed;
    bool engineStarted;
    int soundGear;

    const float DEFAULT_BRAKE_TORQUE = 10.0f;
    const float MAX_STEER_ANG = 350.0f;
    const float STEER_ADJUSTMENT_FACTOR = 0.08f;

    void Start()
    {
        // Set vehicle center of mass and brake torque
        GetComponent<Rigidbody>().centerOfMass += new Vector3(0, -2.0f, 0);
        FrontLeftWheel.brakeTorque = DEFAULT_BRAKE_TORQUE;
        FrontRightWheel.brakeTorque = DEFAULT_BRAKE_TORQUE;
        audioSource = GetComponent<AudioSource>();

        // Timer for vehicle starting sound
        soundTimer = LOOP_SOUND_TIME;
        playingSound = false;
    }

    void Update()
    {
        // Check if the game state is in the action phase
        if (GameManager.Instance.stateManager.GetCurrentState() == GameManager.Instance.gameStates.actionPhase)
        {
            // Check for start sound
            if (!startSoundPlayed)
            {
                // Play the starting sound
                if (!engineStarted)
                {
                    SoundManager.Instance.PlaySound(Constants.SFX_ENGINE_START, this.gameObject);
                    engineStarted = true;
                }

                // Set a flag if the sound has been played
                startSoundPlayed = true;
            }

            // Calculate the EngineRPM of the player vehicle
            EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2.0f * GearRatio[CurrentGear];
            ShiftGears();
            // Update the sound timer
            soundTimer += Time.deltaTime;

            // Check if the vehicle should accelerate
            if (GameManager.Instance.accelerating == true)
            {
                // Play the trail behind the vehicle
                if (FrontLeftWheel.rpm > 20f && !EffectManager.IsEffectPlaying(GameManager.Instance.prefabs.fxTrail, trailHolderRight))
                {
                    EffectManager.PlayEffect(GameManager.Instance.prefabs.fxTrail, trailHolderRight, 0.0f, false);
                }

                // Apply motor torque and update sound based on current gear
                if (GameManager.Instance.currentGear == 0)
                {
                    // Gear 0 motor torque, play forward driving sound
                    if (!playingSound)
                    {
                        SoundManager.Instance.PlayLoopedSound(Constants.SFX_RUNNING, GameManager.Instance.soundVolume);

                        playingSound = true;
                        soundGear = 0;
                    }
                    // Switching to forward driving sound from reverse motor sound
                    else if (soundGear == 1)
                    {
                        SoundManager.Instance.StopLoopedSound();
                        playingSound = false;
                    }


                    // Apply positive motor torque
                    FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear];
                    // Each front wheel gets 100 / ratio, so a ratio of 2 gives 50. Every GearRatio
                    // entry must be non-zero and CurrentGear must stay in range.
                    FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear];

                    Debug.Log("front left wheel motor= " + FrontLeftWheel.motorTorque);
                }
                // Reverse gear motor torque
                else
                {
                    // Play reverse driving sound
                    if (!playingSound)
                    {
                        if (!engineStarted)
                        {
                            // Play engine starting sound
                            SoundManager.Instance.PlaySound(Constants.SFX_ENGINE_START, this.gameObject);
                            engineStarted = true;
                        }
                        SoundManager.Instance.PlayLoopedSound(Constants.SFX_REVERSE, GameManager.Instance.soundVolume);
                        playingSound = true;
                        soundGear = 1;
                    }
                    // Switching to reverse driving sound from forward motor sound
                    else if (soundGear == 0)
                    {
                        SoundManager.Instance.StopLoopedSound();
                        playingSound = false;
                    }

                    // Apply negative motor torque
                    FrontLeftWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) * -1;
                    FrontRightWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) * -1;
                }

            }
            // Vehicle not accelerating
            else
            {
                // Stop the vehicle sound when nearly at rest
                if ((FrontLeftWheel.rpm > 0 && FrontLeftWheel.rpm < MinWheelRPMForSound) ||
                    (FrontLeftWheel.rpm < 0 && FrontLeftWheel.rpm > -MinWheelRPMForSound))
                {
                    SoundManager.Instance.StopLoopedSound();
                    playingSound = false;
                }


                // Torque is zeroed so the vehicle coasts, and brakeTorque is left as it is.
                FrontLeftWheel.motorTorque = 0.0f;
                FrontRightWheel.motorTorque = 0.0f;
            }

            Debug.Log("angle " + Singleton<GameManager>.Instance.acumWheelRotation);
            // The magnitude is clamped to 350 while the sign is kept, so with the 0.08 factor
            // steering tops out at 28 degrees.
            float sign = Mathf.Sign(Singleton<GameManager>.Instance.acumWheelRotation);
            float value = Mathf.Abs(Singleton<GameManager>.Instance.acumWheelRotation);
            float angle = sign * Mathf.Clamp(value, 0, MAX_STEER_ANG);

            // Driving forward steers the front wheels with the negated angle. Rolling backward
            // steers the rear wheels with the positive angle.
            if (FrontLeftWheel.rpm >= 0)
            {
                FrontLeftWheel.steerAngle = -(STEER_ADJUSTMENT_FACTOR * angle);
                FrontRightWheel.steerAngle = -(STEER_ADJUSTMENT_FACTOR * angle);
                BackLeftWheel.steerAngle = 0;
                BackRightWheel.steerAngle = 0;
            }
            else
            {
                FrontLeftWheel.steerAngle = 0;
                FrontRightWheel.steerAngle = 0;
                BackLeftWheel.steerAngle = STEER_ADJUSTMENT_FACTOR * angle;
                BackRightWheel.steerAngle = STEER_ADJUSTMENT_FACTOR * angle;
            }




            // Off iPhone, the Vertical and Horizontal axes overwrite the torque and steering set
            // above in the same frame, so the touch values only take effect on iPhone.
            if (Application.platform != RuntimePlatform.IPhonePlayer)
            {
                // Vertical runs from -1 to 1, and a negative value reverses the torque.
                FrontLeftWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) * Input.GetAxis("Vertical");
                FrontRightWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) * Input.GetAxis("Vertical");
                Debug.Log("currnet gear ratio = " + GearRatio[CurrentGear]);
                if (FrontLeftWheel.rpm >= 0)
                {
                    FrontLeftWheel.steerAngle = DEFAULT_BRAKE_TORQUE * Input.GetAxis("Horizontal");
                    FrontRightWheel.steerAngle = DEFAULT_BRAKE_TORQUE * Input.GetAxis("Horizontal");
                    BackLeftWheel.steerAngle = 0;
                    BackRightWheel.steerAngle = 0;
                }
                else
                {
                    FrontLeftWheel.steerAngle = 0;
                    FrontRightWheel.steerAngle = 0;
                    BackLeftWheel.steerAngle = -10 * Input.GetAxis("Horizontal");
                    BackRightWheel.steerAngle = -10 * Input.GetAxis("Horizontal");

                }
            }
        }
    }

    /// <summary>
    /// Picks a gear from the front-left wheel rpm alone. If no gear satisfies the test, CurrentGear
    /// is kept. With ratios {4,2,1}, a max of 3000 and 1000 wheel rpm, the upshift picks gear 1
    /// (2000).
    /// </summary>
    void ShiftGears()
    {
        // Check if EngineRPM is over the max, shift to higher gear
        int AppropriateGear = CurrentGear;
        // Because MinEngineRPM is below MaxEngineRPM, at most one of these branches acts on the
        // EngineRPM from the last Update.
        if (EngineRPM >= MaxEngineRPM)
        {
            AppropriateGear = CurrentGear;

            // Loop through gears to find appropriate ratio
            for (int i = 0; i < GearRatio.Length; i++)
            {
                if (FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM)
                {
                    AppropriateGear = i;
                    break;
                }
            }

            CurrentGear = AppropriateGear;

        }

        // Check if EngineRPM is under the min, shift to a lower gear
        if (EngineRPM <= MinEngineRPM)
        {
            // Searches from the last gear down and takes the first one that keeps the product
            // above MinEngineRPM.
            AppropriateGear = CurrentGear;

            // Loop through gears to find appropriate ratio
            for (int i = GearRatio.Length - 1; i >= 0; i--)
            {
                if (FrontLeftWheel.rpm * GearRatio[i] > MinEngineRPM)
                {
                    AppropriateGear = i;
                    break;
                }
            }

            CurrentGear = AppropriateGear;

        }
    }

    /// <summary>
    /// The looped sound is stopped and playingSound is cleared before braking, so the next
    /// acceleration restarts the loop.
    /// </summary>
    public void PressBrake()
    {
        // Stop the looped engine sound
        SoundManager.Instance.StopLoopedSound();

        playingSound = false;

        FullStop();
    }

    public void FullStop()
    {
        // Apply brake torque
        FrontLeftWheel.brakeTorque = 40.0f;
        // 40 is four times the default of 10 and stays in effect until ReleaseBrake.
        FrontRightWheel.brakeTorque = 40.0f;

        // Set current gear to neutral
        CurrentGear = 0;

        // Stop the trailing particle effect
        if (trailHolderRight.gameObject.GetComponentInChildren<ParticleSystem>() != null)
        {
            // Only the first ParticleSystem component found in the children is destroyed. Its
            // GameObject is kept.
            Destroy(trailHolderRight.gameObject.GetComponentInChildren<ParticleSystem>());
        }
    }

    public void ReleaseBrake()
    {
        FrontLeftWheel.brakeTorque = DEFAULT_BRAKE_TORQUE;
        FrontRightWheel.brakeTorque = DEFAULT_BRAKE_TORQUE;
    }

    public float GetRPM()
    {
        return EngineRPM;
    }

    /// <summary>
    /// Fades by 0.05 per frame until the volume is 0.1 or lower, which takes about 18 frames from
    /// 1.0. The do/while always lowers the volume at least once.
    /// </summary>
    IEnumerator StopSoundCoroutine()
    {
        float volumeStart = audioSource.volume;

        do
        {
            audioSource.volume -= 0.05f;

            yield return null;
        } while (audioSource.volume > 0.1f);

        // The starting volume is restored before Stop so the next play is not silent.
        audioSource.volume = volumeStart;
        audioSource.Stop();
    }

    public void StopSound()
    {
        audioSource.Stop();
    }
}
