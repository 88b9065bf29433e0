/*
 * Boots the game to the main menu with set saved progress and drives the menu windows: loading
 * timing, window switching, the Escape quit prompt, level locking, and the vehicle and colour
 * choice carried into a level. Progress is seeded through World.Menu and read back from
 * GameManager and the PlayerPrefs file.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void BootLoadsProgressAndOpensTheMainMenu()
    {
        // A play count of 0 is saved as 1, sound on gives volume 1, and three unlocked levels make
        // the level index 3.
        GameManager manager = World.Menu(unlocked: 3);

        Assert.Contains("currentPlay=1", File.ReadAllText(World.PrefsFile));
        Assert.Equal(1f, manager.soundVolume);
        Assert.Equal(3, manager.currentLevelIndex);
        Assert.Equal("MainMenu", Host.LoadedLevel);
        Assert.False(GameObject.FindGameObjectWithTag("LOADING"));
        Assert.True(GameObject.Find("WindowMainMenu(Clone)"));
        Assert.Equal("Initial", World.State);
    }

    [Fact]
    public void PlayCountWrapsAfterFourAndSoundOffMutes()
    {
        // A saved count of 4 becomes 1 rather than 5.
        GameManager manager = World.Menu(play: 4, sound: 0);

        Assert.Equal(1, PlayerPrefs.GetInt("currentPlay"));
        Assert.Equal(0f, manager.soundVolume);
    }

    [Fact]
    public void LoadingWaitsAtMostThreeSecondsWhileTheInterstitialIsFlagged()
    {
        Host.Reset();
        Scenes.Boot();
        // Left alone, loading lasts between 2.9 and 3.2 seconds; clearing the interstitial flag
        // ends it within 0.2 seconds.
        Host.Run(2.9f);
        Assert.Equal("Loading", World.State);
        Host.Run(0.3f);
        Assert.Equal("Initial", World.State);

        Host.Reset();
        GameManager manager = Scenes.Boot();
        Host.Run(0.1f);
        manager.setInterstitialPending(false);
        Host.Run(0.1f);
        Assert.Equal("Initial", World.State);
    }

    [Fact]
    public void MenuButtonsOpenTheNextWindowAndCloseThisOne()
    {
        // The prefab is moved to (3, 0, 0) to show that the spawned window ignores that position:
        // it sits at the origin under UIROOT with scale 2.
        World.Menu().prefabs.windowVehicleSelection.transform.position = new Vector3(3f, 0f, 0f);
        World.Do("click ButtonNext");
        GameObject selection = GameObject.Find("WindowVehicleSelection(Clone)");
        Assert.False(GameObject.Find("WindowMainMenu(Clone)"));
        Assert.Same(GameObject.FindGameObjectWithTag("UIROOT").transform, selection.transform.parent);
        Assert.Equal(0f, selection.transform.position.magnitude);
        Assert.Equal(2f, selection.transform.localScale.x);

        // Back then Next returns to vehicle selection, and Accept replaces it with level
        // selection.
        World.Do("click ButtonBack", "click ButtonNext", "click ButtonAccept");
        Assert.True(GameObject.Find("WindowLevelSelection(Clone)"));
        Assert.False(GameObject.Find("WindowVehicleSelection(Clone)"));

        GameObject window = GameObject.Find("WindowLevelSelection(Clone)");
        // The close button is given its window by hand; clicking it destroys that window.
        Scenes.Add<ButtonCloseWindow>("ButtonCloseWindow", window).parentWindow = window;
        World.Do("click ButtonCloseWindow");
        Assert.False(window);
    }

    [Fact]
    public void EscapeAsksToQuitAndClosesAgain()
    {
        World.Menu();
        Renderer body = World.Get<Renderer>("body_main");
        // Escape opens the pre-close window, stops time and hides the menu vehicle's body; a
        // second Escape undoes all three.
        World.Do("key Escape");
        Assert.True(GameObject.Find("WindowPreClose(Clone)"));
        Assert.True(GameManager.Instance.isPreCloseOpen());
        Assert.Equal(0f, Time.timeScale);
        Assert.False(body.enabled);

        World.Do("key Escape");
        Assert.False(GameObject.Find("WindowPreClose(Clone)"));
        Assert.False(GameManager.Instance.isPreCloseOpen());
        Assert.True(body.enabled);
        Assert.Equal(1f, Time.timeScale);

        // A ButtonNext click also closes the prompt, leaving the main menu open and time running.
        World.Do("key Escape", "click ButtonNext");
        Assert.False(GameObject.Find("WindowPreClose(Clone)"));
        Assert.True(GameObject.Find("WindowMainMenu(Clone)"));
        Assert.True(body.enabled);
        Assert.Equal(1f, Time.timeScale);

        World.Do("key Escape", "click ButtonCloseGame");
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void OpenLinkHandsTheLinkToThePlatform()
    {
        World.Menu();
        World.Do("click ButtonOpenLink");
        Assert.Equal(World.Get<ButtonOpenLink>("ButtonOpenLink").link, Host.OpenedUrl);
    }

    [Fact]
    public void UnlockedLevelLoadsAndLockedOneIgnoresTheClick()
    {
        World.Menu(unlocked: 2);
        // With two levels unlocked, level 3 shows its lock and ignores the click, while level 2
        // loads Level002 and closes the selection window.
        World.Do("click ButtonNext", "click ButtonAccept", "click ButtonPlay003");
        Assert.True(World.Get<ButtonPlay>("ButtonPlay003").lockedSprite.activeSelf);
        Assert.False(World.Get<ButtonPlay>("ButtonPlay002").lockedSprite.activeSelf);
        Assert.True(GameObject.Find("WindowLevelSelection(Clone)"));
        Assert.Equal("Initial", World.State);

        World.Do("click ButtonPlay002", "wait 3.5");
        Assert.Equal("Level002", Host.LoadedLevel);
        Assert.Equal("ActionPhase", World.State);
        Assert.False(GameObject.Find("WindowLevelSelection(Clone)"));
    }

    [Fact]
    public void ChosenVehicleAndColourPaintThePreviewAndTheLevelVehicle()
    {
        GameManager manager = World.Menu();
        // Vehicle button 1 sets the index to 1; colour button 2 puts texture colour3 on materials
        // 0 and 2, leaving material 1 without a texture.
        World.Do("click ButtonNext", "click ButtonSelectVehicle1", "click ButtonChooseColor2");
        RotatingTractor tractor = World.Get<RotatingTractor>("rotatingTractor");
        Assert.Equal(1, manager.currentVehicleIndex);
        Assert.Equal("colour3", tractor.chasisRenderer.materials[0].mainTexture.name);
        Assert.Equal("colour3", tractor.chasisRenderer.materials[2].mainTexture.name);
        Assert.Null(tractor.chasisRenderer.materials[1].mainTexture);
        float yaw = tractor.transform.eulerAngles.y;
        World.Do("wait 1");
        // The preview turns one radian per second, about 57.3 degrees, compared to whole degrees.
        Assert.Equal(yaw + Mathf.Rad2Deg, tractor.transform.eulerAngles.y, 0);

        manager.LoadLevel(0);
        Host.Run(3.5f);
        // The chosen colour survives loading level 0.
        Assert.Equal("colour3", World.Get<Vehicle>("Vehicle").chasisRenderer.materials[2].mainTexture.name);

        VehicleSelectionScript scene = Scenes.Add<VehicleSelectionScript>("VehicleSelection");
        // NextBtnClicked and BackBtnClicked load scenes by name, each checked after one frame.
        scene.NextBtnClicked();
        Host.Frame();
        Assert.Equal("Level Selection Scene", Host.LoadedLevel);
        Scenes.Add<VehicleSelectionScript>("VehicleSelection").BackBtnClicked();
        Host.Frame();
        Assert.Equal("MainMenuScene", Host.LoadedLevel);
    }
}
