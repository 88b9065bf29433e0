using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part that scenes and prefabs would hold: the boot objects, the prefab windows and
/// effects, and the builders of the Loading, MainMenu and Level000 to Level019 scenes. Art and
/// sounds are blank placeholders.
/// </summary>
public static class Scenes
{
    static readonly string[] TractorParts = { "body_main", "wheel_back_left", "wheel_back_right", "wheel_back_left2", "wheel_back_right2", "wheel_front_left", "wheel_front_right" };
    static readonly Texture[] Colours = { new Texture { name = "colour1" }, new Texture { name = "colour2" }, new Texture { name = "colour3" } };
    static readonly string[] Sounds = { Constants.SFX_VICTORY, Constants.SFX_RUNNING, Constants.SFX_CRASH, Constants.SFX_BRAKES, Constants.SFX_ENGINE_START, Constants.SFX_REVERSE };

    /// <summary>Registers the scenes and makes the boot objects, kept across loads; GameManager starts in the first frame.</summary>
    public static GameManager Boot()
    {
        for (int i = 0; i < Constants.LEVEL_COUNT; i++)
            Host.Scene(Constants.LEVEL_PREFIX + i.ToString("000"), Level);
        Host.Scene(Constants.LEVEL_LOADING, Loading);
        Host.Scene(Constants.LEVEL_MAIN_MENU, MainMenu);
        GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
        manager.prefabs = MakePrefabs();
        SoundManager sounds = new GameObject("SoundManager").AddComponent<SoundManager>();
        sounds.clips = System.Array.ConvertAll(Sounds, n => new AudioClip { name = n, length = 1f });
        manager.gameObject.AddComponent<AD_SDK_Requirments_Handler>();
        return manager;
    }

    public static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        if (parent != null)
            go.transform.parent = parent.transform;
        return go;
    }

    public static T Add<T>(string name, GameObject parent = null, string tag = "Untagged") where T : Component =>
        Make(name, parent, tag).AddComponent<T>();

    /// <summary>A renderer of three blank materials.</summary>
    public static Renderer Paintable(GameObject go)
    {
        Renderer renderer = go.AddComponent<Renderer>();
        renderer.materials = new[] { new Material(null), new Material(null), new Material(null) };
        return renderer;
    }

    static Prefabs MakePrefabs()
    {
        Prefabs p = new Prefabs();
        p.windowMainMenu = Window<WindowMainMenu>("WindowMainMenu");
        p.windowVehicleSelection = Window<WindowVehicleSelection>("WindowVehicleSelection");
        p.windowLevelSelection = Window<WindowLevelSelection>("WindowLevelSelection");
        p.windowVictory = Window<WindowVictory>("WindowVictory");
        p.windowEndGame = Window<Window>("WindowEndGame");
        p.windowFailure = Window<WindowFailure>("WindowFailure");
        p.windowPreClose = Window<WindowPreClose>("WindowPreClose");
        p.windowPreClose.GetComponent<WindowPreClose>().parentWindow = p.windowPreClose;

        ButtonNext next = Add<ButtonNext>("ButtonNext", p.windowMainMenu);
        next.parentWindow = p.windowMainMenu;
        next.nextWindow = p.windowVehicleSelection;
        Add<ButtonOpenLink>("ButtonOpenLink", p.windowMainMenu).link = "https://example.org/more-games";
        Add<ButtonCloseGame>("ButtonCloseGame", p.windowMainMenu);
        for (int i = 0; i < 3; i++)
            Add<ButtonChooseColor>("ButtonChooseColor" + i, p.windowVehicleSelection).colorIndex = i;
        for (int i = 0; i < 2; i++)
            Add<ButtonSelectVehicle>("ButtonSelectVehicle" + i, p.windowVehicleSelection).vehicleIndex = i;
        Add<ButtonAccept>("ButtonAccept", p.windowVehicleSelection).parentWindow = p.windowVehicleSelection;
        Back(p.windowVehicleSelection, p.windowMainMenu);
        for (int i = 0; i < Constants.LEVEL_COUNT; i++)
        {
            ButtonPlay play = Add<ButtonPlay>("ButtonPlay" + i.ToString("000"), p.windowLevelSelection);
            play.parentWindow = p.windowLevelSelection;
            play.levelIndex = i;
            play.lockedSprite = Make("Lock", play.gameObject);
        }
        Back(p.windowLevelSelection, p.windowVehicleSelection);
        Add<ButtonNextLevel>("ButtonNextLevel", p.windowVictory);
        Add<ButtonBackToMenu>("ButtonBackToMenu", p.windowVictory);
        Add<ButtonBackToMenu>("ButtonBackToMenu", p.windowEndGame);
        Add<ButtonRetry>("ButtonRetry", p.windowFailure);
        Add<ButtonBackToMenu>("ButtonBackToMenu", p.windowFailure);
        Add<ButtonNext>("ButtonNext", p.windowPreClose).parentWindow = p.windowPreClose;
        Add<ButtonCloseGame>("ButtonCloseGame", p.windowPreClose);

        p.fxCrash = Effect("fxCrash", 2f);
        p.fxTrail = Effect("fxTrail", 1f);
        return p;
    }

    static GameObject Window<T>(string name) where T : Window
    {
        GameObject window = Host.Prefab(name);
        window.AddComponent<T>();
        window.transform.localScale = new Vector3(2f, 2f, 2f);
        return window;
    }

    static void Back(GameObject window, GameObject backWindow)
    {
        ButtonBack back = Add<ButtonBack>("ButtonBack", window);
        back.parentWindow = window;
        back.backWindow = backWindow;
    }

    static GameObject Effect(string name, float duration)
    {
        GameObject effect = Host.Prefab(name);
        effect.transform.position = new Vector3(0f, 0.5f, -1f);
        effect.AddComponent<ParticleSystem>().duration = duration;
        return effect;
    }

    static void Loading()
    {
        Make("UIROOT", Make("Loading", null, Constants.TAG_LOADING), "UIROOT");
    }

    static void MainMenu()
    {
        Make("UIROOT", null, "UIROOT");
        RotatingTractor tractor = Add<RotatingTractor>("rotatingTractor", null, Constants.TAG_ROTATING);
        foreach (string part in TractorParts)
            Make(part, tractor.gameObject).AddComponent<Renderer>();
        tractor.chasisRenderer = Paintable(Make("chassis", tractor.gameObject));
        tractor.materialSet_1 = Colours[0];
        tractor.materialSet_2 = Colours[1];
        tractor.materialSet_3 = Colours[2];
    }

    /// <summary>One builder serves every level: HUD, vehicle, camera, goal, obstacle and fire.</summary>
    static void Level()
    {
        GameObject ui = Make("UIROOT", null, "UIROOT");
        Add<Accelerator>("Accelerator", ui).sound = Make("AcceleratorSound", ui);
        Add<Brake>("Brake", ui);
        Add<ShiftForward>("ShiftForward", ui);
        Add<ShiftReverse>("ShiftReverse", ui);
        Add<AutoAccelerate>("AutoAccelerate", ui);
        Add<ButtonSwitchCamera>("ButtonSwitchCamera", ui);

        GameObject car = Make("Vehicle", null, Constants.TAG_VEHICLE);
        car.AddComponent<Rigidbody>();
        car.AddComponent<AudioSource>();
        car.AddComponent<BoxCollider>();
        PlayerVehicle drive = car.AddComponent<PlayerVehicle>();
        drive.FrontLeftWheel = Add<WheelCollider>("FrontLeftWheel", car);
        drive.FrontRightWheel = Add<WheelCollider>("FrontRightWheel", car);
        drive.BackLeftWheel = Add<WheelCollider>("BackLeftWheel", car);
        drive.BackRightWheel = Add<WheelCollider>("BackRightWheel", car);
        drive.GearRatio = new[] { 4f, 2f, 1f };
        drive.trailHolderRight = Make("TrailHolder", car);
        Vehicle vehicle = car.AddComponent<Vehicle>();
        vehicle.cameraTarget = Make("CameraTarget", car);
        vehicle.cameraTransform1 = Make("CameraView1", car).transform;
        vehicle.cameraTransform2 = Make("CameraView2", car).transform;
        vehicle.cameraTransform3 = Make("CameraView3", car).transform;
        vehicle.cameraTransform1.position = new Vector3(0f, 4f, -8f);
        vehicle.cameraTransform2.position = new Vector3(0f, 2f, 1f);
        vehicle.cameraTransform3.position = new Vector3(0f, 3f, -3f);
        vehicle.chasisRenderer = Paintable(Make("chassis", car));
        vehicle.materialSet_1 = Colours[0];
        vehicle.materialSet_2 = Colours[1];
        vehicle.materialSet_3 = Colours[2];

        GameObject mainCamera = Make("RCCMainCamera", null, "MainCamera");
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<SmoothFollow>();
        GameObject waterCamera = Make("WaterCamera");
        waterCamera.AddComponent<Camera>();
        waterCamera.AddComponent<BoxCollider>().enabled = false;
        waterCamera.SetActive(false);
        GoalArea goal = Add<GoalArea>("Goal");
        goal.transform.position = new Vector3(0f, 0f, 200f);
        goal.water_camera = waterCamera;
        goal.gameObject.AddComponent<BoxCollider>();
        GameObject obstacle = Add<BoxCollider>("Obstacle", null, Constants.TAG_OBSTACLE).gameObject;
        obstacle.AddComponent<Obstacle>();
        obstacle.transform.position = new Vector3(0f, 0f, 50f);
        Add<BoxCollider>("Water", null, "Water");

        GameObject gameplay = Add<Gameplay_Script_Handler>("Gameplay").gameObject;
        FireHandlingscript fire = Add<FireHandlingscript>("Fire");
        GameObject flames = Add<BoxCollider>("Flames", fire.gameObject).gameObject;
        Make("Emitter", Make("Core", flames)).AddComponent<EllipsoidParticleEmitter>().maxEmission = 50f;
        fire.FireFrontImage = Make("FireBar", ui);
        fire.FireFrontImage.AddComponent<Image>().fillAmount = 0f;
        fire.waterfrontimage = Make("WaterBar", ui);
        fire.waterfrontimage.AddComponent<Image>();
        fire.Gameplay_script = gameplay;
        fire.WaterCamera = waterCamera;
    }
}
