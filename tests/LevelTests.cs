/*
 * Plays whole levels through World's command strings and checks how they end: crashes and other
 * failure triggers move the game from ActionPhase to Defeat after a short delay, goals and an
 * extinguished fire lead to Victory, and the result windows' buttons reload, advance or return to
 * the menu. Several tests build extra scene objects by hand and wire their public fields before
 * sending trigger or collision commands. Saved progress is checked both on GameManager and in the
 * PlayerPrefs file.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// Shorthand for the level's Gameplay_Script_Handler, used to open the victory dialog directly.
    /// </summary>
    static Gameplay_Script_Handler Gameplay => World.Get<Gameplay_Script_Handler>("Gameplay");

    [Fact]
    public void CrashIntoAnObstacleStopsTheVehicleThenFails()
    {
        World.Level();
        World.Do("press Accelerator", "collide Vehicle Obstacle");
        // A crash brakes with torque 40, stops the music and starts one crash sound, with the
        // crash effect placed at (0, -2, 49).
        Assert.Equal(40f, World.Get<PlayerVehicle>("Vehicle").FrontLeftWheel.brakeTorque);
        Assert.False(World.Get<AudioSource>("SoundManager").isPlaying);
        Assert.Equal(1, World.Playing(Constants.SFX_CRASH));
        Assert.Equal(new Vector3(0f, -2f, 49f).ToString(), GameObject.Find("fxCrash").transform.position.ToString());

        // Defeat comes between 0.9 and 1.1 seconds after the crash, and it also sets the time
        // scale to 0.
        World.Do("wait 0.9");
        Assert.Equal("ActionPhase", World.State);
        World.Do("wait 0.2");
        Assert.Equal("Defeat", World.State);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(GameObject.Find("WindowFailure(Clone)"));
    }

    [Fact]
    public void CollisionWithAnythingButAnObstacleIsIgnored()
    {
        World.Level();
        // Only an obstacle counts: after the same 1.1 seconds, a water collision has neither
        // failed the level nor spawned the crash effect.
        World.Do("collide Vehicle Water", "wait 1.1");
        Assert.Equal("ActionPhase", World.State);
        Assert.False(GameObject.Find("fxCrash"));
    }

    [Fact]
    public void RetryReloadsTheLevelAndBackGoesToLevelSelection()
    {
        // Level 1 is loaded as Level001, so retrying reloads that scene and restores the time
        // scale of 1 that defeat had set to 0.
        World.Level(1);
        World.Do("collide Vehicle Obstacle", "wait 1.1", "click ButtonRetry", "wait 3.5");
        Assert.Equal("Level001", Host.LoadedLevel);
        Assert.Equal("ActionPhase", World.State);
        Assert.Equal(1f, Time.timeScale);

        // Back to menu loads MainMenu in the Initial state with level selection open.
        World.Do("collide Vehicle Obstacle", "wait 1.1", "click ButtonBackToMenu", "wait 3.5");
        Assert.Equal("MainMenu", Host.LoadedLevel);
        Assert.Equal("Initial", World.State);
        Assert.True(GameObject.Find("WindowLevelSelection(Clone)"));
    }

    [Fact]
    public void ReachingTheGoalSavesTheNextLevelAndSwitchesToTheWaterCamera()
    {
        GameManager manager = World.Level();
        // Entering the goal freezes the vehicle and raises the level index from 0 to 1, saved at
        // once; 1.1 seconds later the driving camera is replaced by the water camera.
        World.Do("enter Goal Vehicle");
        Assert.Equal(RigidbodyConstraints.FreezeAll, World.Get<Rigidbody>("Vehicle").constraints);
        Assert.Equal(1, manager.currentLevelIndex);
        Assert.Contains("currentUnlockedLevel=1", File.ReadAllText(World.PrefsFile));

        World.Do("wait 1.1");
        Assert.False(GameObject.Find("RCCMainCamera"));
        Assert.True(GameObject.Find("WaterCamera"));
    }

    [Fact]
    public void UnlockedLevelOnlyRises()
    {
        // Index 5 becomes 6; incrementing again from index 1 leaves the unlocked level at 6, both
        // in memory and on disk.
        GameManager manager = World.Menu(unlocked: 5);
        manager.IncrementLevel();
        Assert.Equal(6, manager.currentLevelIndex);
        manager.currentLevelIndex = 1;
        manager.IncrementLevel();
        Assert.Equal(6, PlayerInfo.currentUnlockedLevel);
        Assert.Contains("currentUnlockedLevel=6", File.ReadAllText(World.PrefsFile));
    }

    [Fact]
    public void WaterPutsOutTheFireAndCompletesTheLevel()
    {
        World.Level();
        FireHandlingscript fire = World.Get<FireHandlingscript>("Fire");
        Image fireBar = World.Get<Image>("FireBar");
        fire.gameObject.AddComponent<BoxCollider>();
        // After one enter and 200 stays the fire bar reads 0.4 and the emitter is at 10, while the
        // water bar reads 1 - 11 × 0.02 = 0.78.
        World.Do("enter Fire Water", "stay Fire Water 200");
        Assert.Equal(0.4f, fireBar.fillAmount, 3);
        Assert.Equal(10f, World.Get<EllipsoidParticleEmitter>("Emitter").maxEmission);
        Assert.Equal(1f - 11 * 0.02f, World.Get<Image>("WaterBar").fillAmount, 3);

        // 305 more stays fill the fire bar to 1 and remove the flames; victory follows 1.1 seconds
        // later.
        World.Do("stay Fire Water 305");
        Assert.Equal(1f, fireBar.fillAmount);
        Assert.False(GameObject.Find("Flames"));
        World.Do("wait 1.1");
        Assert.Equal("Victory", World.State);
        // Two Escape presses while the result window is up still leave exactly one copy of it.
        World.Do("key Escape", "key Escape", "wait 1");
        Assert.Single(Host.Objects, go => go.name == "WindowVictory(Clone)");

        // The water button enables the collider on the water camera, and releasing the button
        // disables it again.
        fire.WaterButtonPressed();
        Assert.True(fire.WaterCamera.GetComponent<BoxCollider>().enabled);
        fire.WaterButtonReleased();
        Assert.False(fire.WaterCamera.GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void EmptyWaterBarFailsTheLevel()
    {
        World.Level();
        // Starting from 0.04, the water bar is empty within 1.8 seconds, and defeat arrives by 2
        // seconds.
        World.Get<Image>("WaterBar").fillAmount = 0.04f;
        World.Do("enter Fire Water", "wait 1.8");
        Assert.Equal(0f, World.Get<Image>("WaterBar").fillAmount);
        Assert.Equal("ActionPhase", World.State);
        World.Do("wait 0.2");
        Assert.Equal("Defeat", World.State);
        World.Do("key Escape", "key Escape", "wait 1");
        Assert.Single(Host.Objects, go => go.name == "WindowFailure(Clone)");
    }

    [Fact]
    public void FireTruckArrivesThenFailsWhenItsDamageBarIsFull()
    {
        World.Level();
        GameObject ui = GameObject.Find("UIROOT");
        // Every field the truck script reads is wired here: its own rigidbody, the goal's water
        // camera, the accelerator as the gameplay buttons, a hidden WaterFireBars group, an empty
        // DamageBar and the Gameplay object.
        LevelCompleteScript truck = Scenes.Add<LevelCompleteScript>("FireTruck");
        truck.gameObject.AddComponent<BoxCollider>();
        truck.fireTruck = truck.gameObject;
        truck.fireTruck.AddComponent<Rigidbody>();
        truck.WaterCamera = GameObject.Find("Goal").GetComponent<GoalArea>().water_camera;
        truck.Gp_buttons = GameObject.Find("Accelerator");
        truck.WaterFireBars = Scenes.Make("WaterFireBars", ui);
        truck.WaterFireBars.SetActive(false);
        truck.frontimage = Scenes.Add<Image>("DamageBar", ui);
        truck.frontimage.fillAmount = 0f;
        truck.Gameplayscript = GameObject.Find("Gameplay");
        Scenes.Add<BoxCollider>("Station", null, "LevelComp");
        // Arrival at the station makes the truck kinematic, swaps the main camera for the water
        // camera, hides the buttons and shows the bars.
        World.Do("wait 0.02", "enter FireTruck Station");

        Assert.True(truck.GetComponent<Rigidbody>().isKinematic);
        Assert.False(truck.RccMaincamera.activeSelf);
        Assert.True(truck.WaterCamera.activeSelf);
        Assert.False(truck.Gp_buttons.activeSelf);
        Assert.True(truck.WaterFireBars.activeSelf);

        // Ten collisions bring the damage bar to 1 without failing the level; the eleventh fails
        // it immediately.
        for (int i = 0; i < 10; i++)
            World.Do("collide FireTruck Obstacle");
        Assert.Equal(1f, truck.frontimage.fillAmount, 3);
        Assert.Equal("ActionPhase", World.State);
        World.Do("collide FireTruck Obstacle");
        Assert.Equal("Defeat", World.State);
    }

    [Fact]
    public void WinningShowsVictoryAndNextLevelLoadsTheCurrentIndex()
    {
        GameManager manager = World.Level(3);
        // The flag is cleared first so that the assertion below shows victory setting it.
        manager.setInterstitialPending(false);
        World.Do("press Accelerator");
        // Victory freezes time, shows its window and swaps the music for one victory sound.
        Gameplay.level_complete_dailoug();
        Assert.Equal("Victory", World.State);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(GameObject.Find("WindowVictory(Clone)"));
        Assert.False(World.Get<AudioSource>("SoundManager").isPlaying);
        Assert.Equal(1, World.Playing(Constants.SFX_VICTORY));
        Assert.True(manager.isInterstitialPending());

        // With level 3 loaded, the next-level button loads Level003.
        World.Do("click ButtonNextLevel", "wait 3.5");
        Assert.Equal("Level003", Host.LoadedLevel);
        Assert.Equal("ActionPhase", World.State);
    }

    [Fact]
    public void FromLevelTwentyTheEndGameWindowLeadsBackToTheMenu()
    {
        GameManager manager = World.Level(19);
        // Incrementing from 19 to 20 makes the completion dialog show the end-game window instead
        // of the victory one.
        manager.IncrementLevel();
        Gameplay.level_complete_dailoug();
        Assert.True(GameObject.Find("WindowEndGame(Clone)"));
        Assert.False(GameObject.Find("WindowVictory(Clone)"));

        // A ButtonNextLevel is added by hand; clicking it here loads MainMenu rather than a level.
        Scenes.Add<ButtonNextLevel>("ButtonNextLevel");
        World.Do("click ButtonNextLevel", "wait 3.5");
        Assert.Equal("MainMenu", Host.LoadedLevel);
    }

    [Fact]
    public void TukTukFailsTheLevel()
    {
        World.Level();
        GameOverscript bus = Scenes.Add<GameOverscript>("Bus");
        bus.Gameplayscript = GameObject.Find("Gameplay");
        bus.gameObject.AddComponent<BoxCollider>();
        Scenes.Add<BoxCollider>("TukTuk");
        // Defeat arrives between 0.55 and 0.65 seconds after the collision.
        World.Do("collide Bus TukTuk", "wait 0.55");
        Assert.Equal("ActionPhase", World.State);
        World.Do("wait 0.1");
        Assert.Equal("Defeat", World.State);
    }

    [Fact]
    public void ParkingAtEachStopMovesTheArrowAndTheLastCompletes()
    {
        World.Level();
        ArrowLookAtScript arrow = Route();
        LevelsArchitecture stops = Scenes.Add<LevelsArchitecture>("Stops");
        stops.Arrow = arrow.gameObject;
        stops.Gameplay_script = GameObject.Find("Gameplay");
        // Two stops sit under one parent: the first advances the arrow, and the last completes the
        // level.
        Parking first = Spot("Stop1", stops.gameObject, false);
        Parking last = Spot("Stop2", stops.gameObject, true);
        Scenes.Add<BoxCollider>("Bus", null, "Player");

        // The bar appears while the bus is parking; the third stay finishes the first stop, which
        // hides it, resets its inner fill and moves the arrow to count 1.
        World.Do("enter Stop1 Bus", "stay Stop1 Bus 2");
        Assert.True(first.ParkingBar.activeSelf);
        World.Do("stay Stop1 Bus");
        Assert.False(first.gameObject.activeSelf);
        Assert.Equal(0f, first.InnerParking.fillAmount);
        Assert.Equal(1, arrow.count);

        // Leaving the last stop early resets both fills and hides its bar, so parking there has to
        // start again.
        World.Do("enter Stop2 Bus", "stay Stop2 Bus", "exit Stop2 Bus");
        Assert.Equal(0f, last.InnerParking.fillAmount);
        Assert.Equal(0f, last.parking_p_image.fillAmount);
        Assert.False(last.ParkingBar.activeSelf);
        World.Do("enter Stop2 Bus", "stay Stop2 Bus 3");
        Assert.Equal("Victory", World.State);
    }

    [Fact]
    public void ArrowFacesTheSelectedLevelsFirstStopThenItsSecond()
    {
        World.Level(2);
        ArrowLookAtScript arrow = Route();
        World.Do("wait 0.02");
        // Level 2's first stop lies on +x, so the arrow's forward should match Vector3.right;
        // after chnage_destination it turns to +z.
        Assert.Equal(0f, (arrow.transform.TransformDirection(Vector3.forward) - Vector3.right).magnitude, 3);
        arrow.chnage_destination();
        World.Do("wait 0.02");
        Assert.Equal(0f, (arrow.transform.TransformDirection(Vector3.forward) - Vector3.forward).magnitude, 3);
    }

    [Fact]
    public void PassengerHidesTheWaitingGroup()
    {
        World.Level();
        DisablePassengerAtStop stop = Scenes.Add<DisablePassengerAtStop>("BusStop");
        stop.gameObject.AddComponent<BoxCollider>();
        stop.PassengerAtStop = Scenes.Make("Waiting");
        Scenes.Add<BoxCollider>("Rider", null, "Passenger");
        // The Rider, added with Passenger as its third argument, hides the waiting group by
        // entering the stop.
        World.Do("enter BusStop Rider");
        Assert.False(stop.PassengerAtStop.activeSelf);
    }

    /// <summary>An arrow over three levels' routes; only level 2's stops lie east, then north.</summary>
    static ArrowLookAtScript Route()
    {
        ArrowLookAtScript arrow = Scenes.Add<ArrowLookAtScript>("Arrow");
        // There are two target slots, one per stop; each route's First and Second children are at
        // ±5, positive only for index 2, so any other level would point the arrow to -x and then
        // -z.
        arrow.Targets = new Transform[2];
        arrow.totalLevels = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            arrow.totalLevels[i] = Scenes.Make("Route" + i);
            Scenes.Make("First", arrow.totalLevels[i]).transform.position = new Vector3(i == 2 ? 5f : -5f, 0f, 0f);
            Scenes.Make("Second", arrow.totalLevels[i]).transform.position = new Vector3(0f, 0f, i == 2 ? 5f : -5f);
        }
        return arrow;
    }

    static Parking Spot(string name, GameObject parent, bool last)
    {
        // Each spot starts with its bar hidden and both fills empty, filling at speed 0.5; last
        // decides whether parking there completes the level.
        Parking spot = Scenes.Add<Parking>(name, parent);
        spot.gameObject.AddComponent<BoxCollider>();
        spot.last = last;
        spot.speed = 0.5f;
        spot.ParkingBar = Scenes.Make(name + "Bar");
        spot.ParkingBar.SetActive(false);
        spot.InnerParking = spot.ParkingBar.AddComponent<Image>();
        spot.parking_p_image = Scenes.Add<Image>(name + "P");
        spot.InnerParking.fillAmount = spot.parking_p_image.fillAmount = 0f;
        return spot;
    }
}
