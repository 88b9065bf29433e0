/*
 * Central singleton that starts the session, owns the game state machine and drives every scene
 * change. Start loads saved player data, builds one instance of each state, enters the initial
 * state, then launches the banner requests and the first load. Each load routine follows the same
 * order: push the loading state, replace the scene with the loading scene, wait up to 3 seconds
 * while an interstitial is pending, add the target scene asynchronously, destroy the tagged
 * loading object, then change state. Other scripts share the run's gear, wheel rotation, camera,
 * colour and time through its public fields and accessors.
 */
using UnityEngine;
using System.Collections;

public class GameManager : Singleton<GameManager> {
    private const float MIN_LOADING_TIME = 0.1f;
    
    private const string preCloseUrl = "http://ads.example/ad/24.json";
    private const string adCode = "-abcdef";

    private const string url = "http://ads.example/ad/1.json";
    private const string gameName = "";

    /// <summary>
    /// Holds the window prefabs that this class and the game states instantiate.
    /// </summary>
    public Prefabs prefabs;

    /// <summary>
    /// Set from the highest unlocked level in Start, then changed by LoadLevel and IncrementLevel.
    /// </summary>
    public int currentLevelIndex;
    public int currentVehicleIndex;
    private int currentCameraIndex;
    private int currentColorIndex;
    /// <summary>
    /// These per-run driving values are reset by LoadLevelRoutine before each level load.
    /// </summary>
    public int currentGear;
    public float acumWheelRotation;
    public bool accelerating;
    private float currentTime;

    public StateManager stateManager;
    public GameStates gameStates;

    /// <summary>
    /// Start replaces this with 1 or 0 from the saved sound setting.
    /// </summary>
    public float soundVolume = 0.01f;

    /// <summary>
    /// True while the Escape window is up, which blocks further Escape presses until
    /// setPreClose(false) is called.
    /// </summary>
    private bool preCloseStatus;
    /// <summary>
    /// While true, each load routine holds on the loading scene for up to 3 seconds; Start and
    /// Victory set it.
    /// </summary>
    private bool interstitialPending;

    /// <summary>
    /// Four pre-close banner slots and five regular slots, read by index through the Get accessors
    /// below.
    /// </summary>
    private string[] preBannerURL = new string[]{string.Empty,string.Empty,string.Empty,string.Empty};
    private string[] preBannerImageURL = new string[]{string.Empty,string.Empty,string.Empty,string.Empty};
    private Texture[] preBannerTextures = new Texture[4];
    private string[] bannerURL = new string[]{string.Empty,string.Empty,string.Empty,string.Empty,string.Empty};
    private string[] bannerImageURL = new string[]{string.Empty,string.Empty,string.Empty,string.Empty,string.Empty};
    private Texture[] bannerTextures = new Texture[5];

    private void Start() {
        PlayerInfo.Init();

        // The play counter runs from 1 up to Constants.PLAY_COUNT, wraps back to 1, and is saved
        // at once.
        PlayerInfo.currentPlay++;

        if(PlayerInfo.currentPlay>Constants.PLAY_COUNT)
            PlayerInfo.currentPlay = 1;

        PlayerInfo.SaveValues();

        if(PlayerInfo.soundOn)
            soundVolume = 1.0f;
        else
            soundVolume = 0.0f;

        currentLevelIndex = PlayerInfo.currentUnlockedLevel;

        stateManager = new StateManager();

        // One instance of each state is created here and reused for every later transition.
        gameStates.initial = new Initial();
        gameStates.actionPhase = new ActionPhase();
        gameStates.pause = new Pause();
        gameStates.victory = new Victory();
        gameStates.defeat = new Defeat();
        gameStates.loading = new Loading();

        stateManager.SetState(gameStates.initial);

        // interstitialPending starts false, so this always sets it and the first load waits on the
        // interstitial.
        if(!Instance.isInterstitialPending())
            setInterstitialPending(true);


        StartCoroutine(FetchBannerData());
        StartCoroutine(FetchPreCloseBannerData());
        // The three coroutines run side by side; InitialLoading does not wait for either banner
        // request.
        StartCoroutine(InitialLoading());
    }

    private void Update() {
        // The active state's Update runs every frame before the Escape check.
        stateManager.GetCurrentState().Update();

        // Escape opens the window only while the flag is clear, sets the flag and freezes game
        // time.
        if (Input.GetKeyDown(KeyCode.Escape) && !isPreCloseOpen()) {
            Instantiate(Singleton<GameManager>.Instance.prefabs.windowPreClose);
            setPreClose(true);
            Time.timeScale = 0;

            // When an object named rotatingTractor exists, the renderers of these named body and
            // wheel objects are switched off.
            if(GameObject.Find("rotatingTractor")){
                GameObject.Find("body_main").GetComponent<Renderer>().enabled = false;
                GameObject.Find("wheel_back_left").GetComponent<Renderer>().enabled = false;
                GameObject.Find("wheel_back_right").GetComponent<Renderer>().enabled = false;
                GameObject.Find("wheel_back_left2").GetComponent<Renderer>().enabled = false;
                GameObject.Find("wheel_back_right2").GetComponent<Renderer>().enabled = false;
                GameObject.Find("wheel_front_left").GetComponent<Renderer>().enabled = false;
                GameObject.Find("wheel_front_right").GetComponent<Renderer>().enabled = false;
            }
        }
    }

    private IEnumerator InitialLoading() {

        stateManager.PushState(gameStates.loading);
        // LoadLevel replaces the open scenes with the loading scene; the one-frame yield lets that
        // load take effect before waiting.
        Application.LoadLevel(Constants.LEVEL_LOADING);

        yield return null;

         // The wait ends when setInterstitialPending(false) is called or after 3 seconds of scaled
         // time.
         if (interstitialPending) {
            float interstitialLoadingTime = 0;
            do {
                interstitialLoadingTime += Time.deltaTime;
                yield return null;
            } while (interstitialLoadingTime < 3 && interstitialPending);
        }


        // The menu is added on top of the loading scene, so the loading object is destroyed by tag
        // once the load is done.
        AsyncOperation asyncOperation = Application.LoadLevelAdditiveAsync(Constants.LEVEL_MAIN_MENU);

        float loadingTime = 0;
        do {
            loadingTime += Time.deltaTime;
            yield return null;
        } while (!asyncOperation.isDone);

        DestroyImmediate(GameObject.FindGameObjectWithTag(Constants.TAG_LOADING));
        
        Instantiate(prefabs.windowMainMenu);

        // Pops the loading state pushed at the start of this routine.
        stateManager.PopState();
    }

    public void LoadLevel(int levelIndex) {
        Instance.currentLevelIndex = levelIndex;
        // The chosen index is also stored in PlayerPrefs under Selected_level.
        PlayerPrefs.SetInt("Selected_level", levelIndex);
        StartCoroutine(LoadLevelRoutine());
    }

    private IEnumerator LoadLevelRoutine() {
        // Clears the driving values so a new level does not start with the previous run's gear,
        // rotation or time.
        currentGear = 0;
        accelerating = false;
        acumWheelRotation = 0.0f;
        currentTime = 0;

        stateManager.PushState(gameStates.loading);

        Application.LoadLevel(Constants.LEVEL_LOADING);

        yield return null;

         if (interstitialPending) {
            float interstitialLoadingTime = 0;
            do {
                interstitialLoadingTime += Time.deltaTime;
                yield return null;
            } while (interstitialLoadingTime < 3 && interstitialPending);
        }

        // The scene name is the prefix plus the index padded to three digits, so index 7 gives the
        // prefix followed by 007.
        AsyncOperation asyncOperation = Application.LoadLevelAdditiveAsync(Constants.LEVEL_PREFIX + Instance.currentLevelIndex.ToString("000"));

        float loadingTime = 0;
        do {
            loadingTime += Time.deltaTime;
            yield return null;
        } while (!asyncOperation.isDone);

        DestroyImmediate(GameObject.FindGameObjectWithTag(Constants.TAG_LOADING));

        // The action phase is pushed on top of the loading state, not set in its place.
        stateManager.PushState(gameStates.actionPhase);
    }

    public void BackToMenu() {
        StartCoroutine(BackToMenuRoutine());
    }

    private IEnumerator BackToMenuRoutine() {
        

        stateManager.PushState(gameStates.loading);
        Application.LoadLevel(Constants.LEVEL_LOADING);
        yield return null;


        if (interstitialPending) {
            float interstitialLoadingTime = 0;
            do {
                interstitialLoadingTime += Time.deltaTime;
                yield return null;
            } while (interstitialLoadingTime < 3 && interstitialPending);
        }

        AsyncOperation asyncOperation = Application.LoadLevelAdditiveAsync(Constants.LEVEL_MAIN_MENU);

        float loadingTime = 0;
        do {
            loadingTime += Time.deltaTime;
            yield return null;
        } while (!asyncOperation.isDone);

        DestroyImmediate(GameObject.FindGameObjectWithTag(Constants.TAG_LOADING));

        // Ends with SetState rather than PopState, then opens level selection instead of the main
        // menu window.
        stateManager.SetState(gameStates.initial);
        Instantiate(prefabs.windowLevelSelection);
      
    }

    public void IncrementLevel() {
        currentLevelIndex++;

        // Progress only moves forward: index 4 with 4 unlocked becomes 5 and unlocks 5, while
        // replaying level 2 gives 3 and leaves it unchanged.
        if (currentLevelIndex > PlayerInfo.currentUnlockedLevel) {
            PlayerInfo.currentUnlockedLevel = currentLevelIndex;
            PlayerInfo.SaveValues();
        }
    }

    public bool isPreCloseOpen() {
        return preCloseStatus;
    }

    public void setPreClose(bool state) {
        preCloseStatus = state;
    }

    public bool isInterstitialPending() {
        return interstitialPending;
    }

    public void setInterstitialPending(bool state) {
        interstitialPending = state;
    }

    private IEnumerator FetchPreCloseBannerData() {
        WWW wwwJSON = new WWW(preCloseUrl);

        yield return wwwJSON;
    }

    public void resetBannerData() {
        // Starts a new banner request without stopping one that is still running.
        StartCoroutine(FetchBannerData());
    }

    private IEnumerator FetchBannerData() {
        WWW wwwJSON = new WWW(url);

        yield return wwwJSON;

        int randomVal = Mathf.RoundToInt(Random.Range(1,5));

    }

    /// <summary>
    /// Valid indices are 0 to 3 here and 0 to 4 for the regular banners; others throw
    /// IndexOutOfRangeException.
    /// </summary>
    public string GetPreAdURL(int bannerIndex) {
        return preBannerURL[bannerIndex];
    }

    public Texture GetPreBannerTexture(int bannerIndex) {
        return preBannerTextures[bannerIndex];
    }

    public string GetAdURL(int bannerIndex) {
        return bannerURL[bannerIndex];
    }

    public Texture GetBannerTexture(int bannerIndex) {
        return bannerTextures[bannerIndex];
    }

    public int GetCurrentCameraIndex() {
        return currentCameraIndex;
    }

    public void SetCurrentCameraIndex(int index) {
        currentCameraIndex = index;
    }

    public int GetVehicleCurrentColor() {
        return currentColorIndex;
    }

    public void SetVehicleCurrentColor(int colorIndex) {
        currentColorIndex = colorIndex;
    }

    public float GetCurrentTime() {
        return currentTime;
    }

    public void SetCurrentTime(float newTime) {
        currentTime = newTime;
    }
}
