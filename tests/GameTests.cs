/*
 * Plays the game through its scenes, frames and clicks. Player.Start launches it, and
 * Player.Command drives it with text commands such as click, key, wait, move and steer, each of
 * which must answer an empty string. Tests set or read PlayerPrefs and static UserInterface values
 * around those commands, then find scene objects by name. Launch wipes the saved data and marks a
 * later launch in English, Relaunch keeps the saved data, and Race builds on Launch to reach the
 * first Forest mission. Lookups search only active objects, so earlier commands decide which
 * object a name finds.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each job of the game played through the player's scenes, frames and clicks.
public class GameTests
{
    // A launch after the first one, in English, then the given commands.
    static void Launch(params string[] commands)
    {
        // Wiping every pref gives each test the same start. FirstOpen and CurrentLanguage then
        // skip the language screen, which a launch with no prefs shows, as the first test checks.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("FirstOpen", 1);
        PlayerPrefs.SetString("CurrentLanguage", "en");
        Relaunch(commands);
    }

    static void Relaunch(params string[] commands)
    {
        Player.Start();
        Run(commands);
    }

    // A race in mission 0 of the Forest level with the given control scheme saved.
    static void Race(int controller = 2)
    {
        // The controller is set before the mission loads, so the race reads it. 2 goes straight to
        // the button layout, and 0 shows the control selection first.
        Launch();
        UserInterface.Controller = controller;
        // Menu's Play opens CarSelect, Select opens LevelSelect, the second Play lists Forest's
        // missions, and Forest_0 loads that mission.
        Run("click Play", "click Select", "click Play", "click Forest_0");
    }

    static void Run(params string[] commands)
    {
        // Player.Command answers with a message when a command can't be carried out, such as
        // "Nitro is not interactable", so any non-empty answer fails the test.
        foreach (string command in commands) Assert.Equal("", Player.Command(command));
    }

    static GameObject Find(string name) { return GameObject.Find(name); }
    /// <summary>
    /// Only components on active objects are searched, and the last match is taken, so of two live
    /// objects with one name the later-created one wins. With no match, Last throws.
    /// </summary>
    static T Get<T>(string name) where T : Component { return GameObject.FindObjectsOfType<T>().Last(c => c.gameObject.name == name); }
    static string TextOf(string name) { return Get<Text>(name).text; }
    static string SpriteOf(string name) { return Get<Image>(name).sprite.name; }
    static string Scene { get { return Application.loadedLevelName; } }

    /// <summary>
    /// With no prefs the game opens the Language scene, and Next stays hidden until a language is
    /// picked. The last pick, tr after en, is the one saved.
    /// </summary>
    [Fact]
    public void FirstLaunchPicksAndSavesTheLanguageThenLaterLaunchesGoToTheMenu()
    {
        PlayerPrefs.DeleteAll();
        Player.Start();
        Assert.Equal("Language", Scene);
        Assert.Equal("tr", Find("tr").GetComponent<Image>().sprite.texture.name);
        Assert.NotNull(Find("en"));
        Assert.Null(Find("Next"));
        Run("click en", "click tr");
        Assert.Equal("tr", PlayerPrefs.GetString("CurrentLanguage"));
        // onClick is invoked directly, so the single Loading object is checked before "wait 0"
        // lets Menu load. The Play label then reads Oyna.
        Get<Button>("Next").onClick.Invoke();
        Assert.Single(GameObject.FindObjectsOfType<Transform>(), t => t.gameObject.name == "Loading");
        Run("wait 0");
        Assert.Equal("Menu", Scene);
        Assert.Equal("Oyna", TextOf("Play"));
        // Relaunch keeps the prefs, so the saved choice now skips the Language scene.
        Relaunch();
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void LabelsFollowTheLanguage()
    {
        Launch();
        Assert.Equal("Settings", TextOf("Settings"));
        Run("click Settings", "click NextLanguage");
        Assert.Equal("Kalite", TextOf("Quality"));
        Run("click Close");
        Assert.Equal("Ayarlar", TextOf("Settings"));
        // A word with no translation gives an empty string.
        Assert.Equal("", ManagerBase<LanguageManager>.Instance["NoSuchWord"]);
    }

    /// <summary>
    /// QualityLevel 4 saved before the launch is in force by the time the menu shows. Opening
    /// Settings hides Menu.
    /// </summary>
    [Fact]
    public void MenuOpensAndClosesSettingsAppliesTheSavedQualityAndPlays()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("FirstOpen", 1);
        PlayerPrefs.SetInt("QualityLevel", 4);
        Relaunch();
        Assert.Equal(4, QualitySettings.GetQualityLevel());
        Assert.Null(Find("Options"));
        Run("click Settings");
        Assert.NotNull(Find("Options"));
        Assert.Null(Find("Menu"));
        Run("click Close");
        Assert.Null(Find("Options"));
        Run("click Play");
        Assert.Equal("CarSelect", Scene);
    }

    [Fact]
    public void OptionsHighlightAndSaveTheChosenControlsAlone()
    {
        // Steering saves 3 and Acceleration saves 1. Only the chosen control gets the ButtonActive
        // sprite, and after a fresh launch with 2 set, the highlight is on Buttons.
        Launch("click Settings", "click Steering");
        Assert.Equal(3, UserInterface.Controller);
        Run("click Acceleration");
        Assert.Equal(1, UserInterface.Controller);
        Assert.Equal(new[] { "ButtonActive", "Button", "Button" }, new[] { "Acceleration", "Steering", "Buttons" }.Select(SpriteOf));
        Launch();
        UserInterface.Controller = 2;
        Run("click Settings");
        Assert.Equal(new[] { "Button", "Button", "ButtonActive" }, new[] { "Acceleration", "Steering", "Buttons" }.Select(SpriteOf));
    }

    /// <summary>
    /// Quality starts at Simple (2), and three increases reach Fantastic (5), which is saved. A
    /// fourth increase stays at 5, so one reduce gives Beautiful (4). Four more reduces step down
    /// through 3, 2 and 1 to Fastest (0), where the reduce arrow hides.
    /// </summary>
    [Fact]
    public void QualityStepsWithinItsLevelsAndHidesTheArrowsAtTheEnds()
    {
        Launch("click Settings");
        Assert.Equal("Simple", TextOf("QualityText"));
        Run("click QualityIncrease", "click QualityIncrease", "click QualityIncrease");
        Assert.Equal("Fantastic", TextOf("QualityText"));
        Assert.Equal(5, PlayerPrefs.GetInt("QualityLevel"));
        Assert.False(Get<Image>("QualityIncrease").enabled);
        Run("click QualityIncrease", "click QualityReduce");
        Assert.Equal("Beautiful", TextOf("QualityText"));
        Assert.True(Get<Image>("QualityIncrease").enabled);
        Run("click QualityReduce", "click QualityReduce", "click QualityReduce", "click QualityReduce");
        Assert.Equal("Fastest", TextOf("QualityText"));
        Assert.False(Get<Image>("QualityReduce").enabled);
    }

    [Fact]
    public void LanguageArrowsChangeTheLanguageTheQualityNameAndTheIcon()
    {
        // Each language switch also rewrites the quality name (Simple, Basit) and the icon's
        // texture.
        Launch("click Settings", "click NextLanguage");
        Assert.Equal("tr", PlayerPrefs.GetString("CurrentLanguage"));
        Assert.Equal("Basit", TextOf("QualityText"));
        Assert.Equal("tr", Get<Image>("LanguageIcon").sprite.texture.name);
        Run("click PreviousLanguage");
        Assert.Equal("en", PlayerPrefs.GetString("CurrentLanguage"));
        Assert.Equal("Simple", TextOf("QualityText"));
        Assert.Equal("en", Get<Image>("LanguageIcon").sprite.texture.name);
    }

    [Fact]
    public void ResetAsksFirstThenDeletesEverythingAndLoadsSceneZero()
    {
        // Money set to 10 while the question is open shows that NoAll deletes nothing. YesAll
        // wipes every pref, FirstOpen included, so the Language scene returns and Money reads 1000
        // again.
        Launch("click Settings", "click Reset");
        UserInterface.Money = 10;
        Run("click NoAll");
        Assert.Null(Find("DeletePanel"));
        Assert.Equal(10, UserInterface.Money);
        Run("click Reset", "click YesAll");
        Assert.Equal("Language", Scene);
        Assert.False(PlayerPrefs.HasKey("CurrentLanguage"));
        Assert.Equal(1000, UserInterface.Money);
    }

    [Fact]
    public void MusicPlaysAtTheSavedVolumeAndOneCopyIsKept()
    {
        // MusicVolume 0.3, saved before the first launch, sets the AudioSource volume. After Menu
        // loads, the same MusicObject is the only one, so it survives the load and no second copy
        // stays.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetFloat("MusicVolume", 0.3f);
        Player.Start();
        MusicObject music = GameObject.FindObjectOfType<MusicObject>();
        Assert.Equal(0.3f, music.GetComponent<AudioSource>().volume);
        Run("click en", "click Next");
        Assert.Equal("Menu", Scene);
        Assert.Same(music, GameObject.FindObjectsOfType<MusicObject>().Single());
    }

    [Fact]
    public void MoneyIsShownAndKeptCurrent()
    {
        // 1000 is the money with nothing saved, and setting Money updates the label with no
        // command.
        Launch();
        Assert.Equal("1000", TextOf("Money"));
        UserInterface.Money = 1234;
        Assert.Equal("1234", TextOf("Money"));
    }

    [Fact]
    public void GarageBrowsesTheCarsWrapping()
    {
        // Classic is owned from the start, so it shows no lock and no Buy. Muscle costs 800 and
        // shows both. From Muscle, two Previous steps reach Sport, the last car, and Next wraps
        // back to Classic.
        Launch("click Play");
        Assert.Equal("Classic", TextOf("CarName"));
        Assert.Equal(0.4f, Get<Slider>("DriftBar").value);
        Assert.False(Get<Image>("Lock").enabled);
        Assert.Null(Find("Buy"));
        Run("click Next");
        Assert.Equal("Muscle", TextOf("CarName"));
        Assert.Equal(0.6f, Get<Slider>("SpeedBar").value);
        Assert.Equal("800", TextOf("CarPrice"));
        Assert.True(Get<Image>("Lock").enabled);
        Assert.NotNull(Find("Buy"));
        Run("click Previous", "click Previous");
        Assert.Equal("Sport", TextOf("CarName"));
        Run("click Next");
        Assert.Equal("Classic", TextOf("CarName"));
    }

    [Fact]
    public void GarageBuysACarOrFlagsShortMoney()
    {
        // Buying Muscle takes 800 of 1000, leaving 200, and saves Car_Muscle. Sport costs more
        // than 200, so its buy changes nothing but the Animator's nomoney flag, which a one-second
        // wait clears.
        Launch("click Play", "click Next", "click Buy");
        Assert.Equal(200, UserInterface.Money);
        Assert.True(PlayerPrefs.HasKey("Car_Muscle"));
        Assert.False(Get<Image>("Lock").enabled);
        Run("click Next", "click Buy");
        Assert.Equal(200, UserInterface.Money);
        Assert.False(PlayerPrefs.HasKey("Car_Sport"));
        Assert.True(Get<Image>("Lock").enabled);
        Assert.True(Get<Animator>("Money").GetBool("nomoney"));
        Run("wait 1");
        Assert.False(Get<Animator>("Money").GetBool("nomoney"));
    }

    [Fact]
    public void GarageBuysDriftAndSpeedExtrasAtTheirPrices()
    {
        // Drift costs 100 and takes the drift bar from 0.4 to 0.45. Speed costs 150 and takes the
        // speed bar to 0.55. Money falls 1000, 900, 750. With only 50 left, the drift extra is
        // refused, money and bar stay, and nomoney is set.
        Launch("click Play", "click ExtraDrift");
        Assert.Equal("100", TextOf("PriceToExtra"));
        Run("click BuyExtra");
        Assert.Equal(900, UserInterface.Money);
        Assert.Equal(0.45f, Get<Slider>("DriftBar").value, 0.001f);
        Assert.Null(Find("PanelBuy"));
        Run("click ExtraSpeed");
        Assert.Equal("150", TextOf("PriceToExtra"));
        Run("click BuyExtra");
        Assert.Equal(750, UserInterface.Money);
        Assert.Equal(0.55f, Get<Slider>("SpeedBar").value, 0.001f);
        UserInterface.Money = 50;
        Run("click ExtraDrift", "click BuyExtra");
        Assert.Equal(50, UserInterface.Money);
        Assert.Equal(0.45f, Get<Slider>("DriftBar").value, 0.001f);
        Assert.True(Get<Animator>("Money").GetBool("nomoney"));
    }

    [Fact]
    public void GarageSelectsTheCarForTheNextStageAndGoesBack()
    {
        // Muscle, bought and selected, becomes CarManager's active index 1. Back from the garage
        // returns to Menu.
        Launch("click Play", "click Next", "click Buy", "click Select");
        Assert.Equal("LevelSelect", Scene);
        Assert.Equal(1, ManagerBase<CarManager>.Instance.ActiveIndex);
        Launch("click Play", "click Back");
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void LevelSelectBrowsesTheLevelsWithTheBannerAndGoesBack()
    {
        // The level screen shows the banner. Desert's high score of 42 is saved before Next, so
        // browsing must read it back. Two Previous steps from Desert pass Forest to Snow, the last
        // level, and Next wraps to Forest.
        Launch("click Play", "click Select");
        Assert.True(GameObject.FindObjectOfType<AdmobVNTIS>().BannerShown);
        Assert.Equal("Forest", TextOf("LevelName"));
        Assert.Equal("Forest", SpriteOf("LevelImage"));
        Assert.False(Get<Image>("Lock").enabled);
        Assert.Equal("0/3", TextOf("MissionsNumber"));
        UserInterface.SetHighScore(ManagerBase<LevelManager>.Instance.Get(1), "42");
        Run("click Next");
        Assert.Equal("Desert", TextOf("LevelName"));
        Assert.Equal("500", TextOf("LevelMoney"));
        Assert.Equal("42", TextOf("HighScore"));
        Assert.True(Get<Image>("Lock").enabled);
        Run("click Previous", "click Previous");
        Assert.Equal("Snow", TextOf("LevelName"));
        Run("click Next");
        Assert.Equal("Forest", TextOf("LevelName"));
        Run("click Back");
        Assert.Equal("CarSelect", Scene);
    }

    [Fact]
    public void LevelSelectBuysALevelOnlyWhenConfirmedAndPaid()
    {
        // Buy only opens AreYouSure, and No closes it with the lock kept. IamSure pays Desert's
        // 500 out of 1000 and unlocks it. Snow costs more than the 500 left, so its confirmed buy
        // changes nothing.
        Launch("click Play", "click Select", "click Next", "click Buy");
        Assert.NotNull(Find("AreYouSure"));
        Run("click No");
        Assert.Null(Find("AreYouSure"));
        Assert.True(Get<Image>("Lock").enabled);
        Run("click Buy", "click IamSure");
        Assert.Equal(500, UserInterface.Money);
        Assert.False(Get<Image>("Lock").enabled);
        Assert.Null(Find("Buy"));
        Run("click Next", "click Buy", "click IamSure");
        Assert.Equal(500, UserInterface.Money);
        Assert.True(Get<Image>("Lock").enabled);
    }

    [Fact]
    public void MissionsListStarsAndAvailabilityAndLoadOnlyAnAvailableOne()
    {
        // Level_Forest_0 set to 2 lights two of Forest_0's three stars. Clicking Forest_1, drawn
        // blue, loads nothing. Forest_0, drawn white, loads its scene and hides the banner. Back
        // from the mission list brings LevelBase back.
        Launch();
        PlayerPrefs.SetInt("Level_Forest_0", 2);
        Run("click Play", "click Select", "click Play");
        Assert.Null(Find("LevelBase"));
        // Forest_0's Star1, Star2 and Star3 are the first star images created.
        Assert.Equal(new[] { "StarOn", "StarOn", "StarOff" }, GameObject.FindObjectsOfType<Image>().Where(i => i.gameObject.name.StartsWith("Star")).Take(3).Select(i => i.sprite.name));
        Assert.Equal(Color.blue, Get<Image>("Forest_1").color);
        Assert.Equal(Color.white, Get<Image>("Forest_0").color);
        Run("click Forest_1");
        Assert.Equal("LevelSelect", Scene);
        Run("click Back");
        Assert.Null(Find("Forest_0"));
        Assert.NotNull(Find("LevelBase"));
        Run("click Play");
        AdmobVNTIS ad = GameObject.FindObjectOfType<AdmobVNTIS>();
        Run("click Forest_0");
        Assert.False(ad.BannerShown);
        Assert.Equal("Forest_0", Scene);
    }

    [Fact]
    public void RaceShowsTheControlSelectionOnceAndKeepsOnlyTheChosenLayout()
    {
        // Picking Buttons saves 2 and keeps only ButtonControls. A retry with the choice saved
        // skips the selection, and setting 0 again brings it back, this time choosing
        // Acceleration.
        Race(0);
        Assert.NotNull(Find("SelectController"));
        Run("click Buttons");
        Assert.Equal(2, UserInterface.Controller);
        Assert.Null(Find("SelectController"));
        Assert.NotNull(Find("ButtonControls"));
        Assert.Null(Find("AccelerationControls"));
        Assert.Null(Find("SteeringControls"));
        Run("key Escape", "click Retry");
        Assert.Null(Find("SelectController"));
        Assert.Null(Find("AccelerationControls"));
        UserInterface.Controller = 0;
        Run("key Escape", "click Retry", "click Acceleration");
        Assert.NotNull(Find("AccelerationControls"));
        Assert.Null(Find("ButtonControls"));
    }

    [Fact]
    public void RaceStarsDrainInOrderToGameOverWithRetryReturnAndPause()
    {
        Race();
        Run("key Escape");
        Assert.NotNull(Find("Pause"));
        Run("key Escape");
        Assert.Null(Find("Pause"));
        // In Forest the stars drain one at a time, Star3 first, about 20 s each. At 10 s Star3 is
        // half full, at 30 s Star2 is half full with Star1 still full, at 50 s Star1 is draining,
        // and GameOver comes between 50 s and 61 s.
        Run("wait 10");
        Assert.Equal(0.5f, Get<Image>("Star3").fillAmount, 0.01f);
        Run("wait 20");
        Assert.Equal(0.5f, Get<Image>("Star2").fillAmount, 0.01f);
        Assert.Equal(1f, Get<Image>("Star1").fillAmount);
        Run("wait 20");
        Assert.True(Get<Image>("Star1").fillAmount < 1);
        Assert.Null(Find("GameOver"));
        Run("wait 11");
        Assert.NotNull(Find("GameOver"));
        // After game over, reaching the target keeps the scene, and Retry refills Star3.
        Run("move Car Target");
        Assert.Equal("Forest_0", Scene);
        Run("click Retry");
        Assert.Equal("Forest_0", Scene);
        Assert.Equal(1f, Get<Image>("Star3").fillAmount, 0.01f);
        Run("key Escape", "click Return");
        Assert.Equal("LevelSelect", Scene);
    }

    [Fact]
    public void StarsDrainAtTheNormalAndHardLevelsRates()
    {
        Launch();
        UserInterface.Controller = 2;
        // In Desert, Star3 drops to 0.9 in one second, so a star lasts 10 s. With level index 2
        // active, it drops 0.2 in one second, so a star lasts 5 s.
        Run("click Play", "click Select", "click Next", "click Buy", "click IamSure", "click Play", "click Desert_0", "wait 1");
        Assert.Equal(0.9f, Get<Image>("Star3").fillAmount, 0.01f);
        ManagerBase<LevelManager>.Instance.ActiveIndex = 2;
        Run("key Escape", "click Retry", "wait 1");
        Assert.Equal(0.8f, Get<Image>("Star3").fillAmount, 0.01f);
    }

    [Fact]
    public void ReachingTheTargetSavesTheStarsAndGoesOnToTheNextMissionOrBack()
    {
        // After 21 s Star3 is empty, so the target saves 2 stars for mission 0 and opens Forest_1.
        // Replaying Forest_0 leaves ActiveInsideForest at 2, not 1. The final 21 s run keeps the 3
        // stars of the quick replay rather than its own 2.
        Race();
        Run("wait 21", "move Car Target");
        Assert.Equal(2, LevelManager.Inside(0));
        Assert.Equal("Forest_1", Scene);
        Assert.Equal(1, PlayerPrefs.GetInt("ActiveInsideForest"));
        Run("move Car Target");
        Assert.Equal("Forest_2", Scene);
        Run("move Car Target");
        Assert.Equal("LevelSelect", Scene);
        Assert.Equal(3, LevelManager.Inside(2));
        Run("click Play", "click Forest_0", "move Car Target");
        Assert.Equal(2, PlayerPrefs.GetInt("ActiveInsideForest"));
        Run("key Escape", "click Return", "click Play", "click Forest_0", "wait 21", "move Car Target");
        Assert.Equal(3, LevelManager.Inside(0));
    }

    [Fact]
    public void APickupInReachPaysOnceAndGoes()
    {
        // The pickup adds 50 to 1000 and disappears, and a second later money is still 1050, so it
        // pays only once.
        Race();
        Run("move Car Point");
        Assert.Equal(1050, UserInterface.Money);
        Assert.Null(Find("Point"));
        Run("wait 1");
        Assert.Equal(1050, UserInterface.Money);
    }

    [Fact]
    public void NitroBoostsThenWaitsItsTimeSpan()
    {
        // Nitro turns Boost on and blocks its button, so a second click returns an error. The
        // button is still blocked at 2.8 s and free again at 3 s, when Boost is off.
        Race();
        Run("click Nitro");
        MobileInput input = GameObject.FindObjectOfType<MobileInput>();
        Assert.True(input.Boost);
        Assert.Equal("Nitro is not interactable", Player.Command("click Nitro"));
        Run("wait 2.8");
        Assert.False(Get<Button>("Nitro").interactable);
        Run("wait 0.2");
        Assert.True(Get<Button>("Nitro").interactable);
        Assert.False(input.Boost);
    }

    [Fact]
    public void TheSteeringWheelReachesTheCarsInput()
    {
        // A steer of -100 reaches MobileInput as -0.5, and choosing Steering removes the button
        // layout.
        Race(0);
        Run("click Steering", "steer -100");
        Assert.Null(Find("ButtonControls"));
        Assert.Equal(-0.5f, GameObject.FindObjectOfType<MobileInput>().Steer);
    }

    [Fact]
    public void TheCameraFollowsItsPointAndLooksAtTheCar()
    {
        // After 5 s the camera sits within 0.1 of CameraBehind, with a rotation x between 0.15 and
        // 0.2. ChangeCamera moves it to CameraAbove, with x above 0.5.
        Race();
        Run("wait 5");
        Transform camera = Find("Camera").transform;
        Assert.True(Vector3.Distance(camera.position, Find("CameraBehind").transform.position) < 0.1f);
        Quaternion look = camera.rotation;
        Assert.True(look.x > 0.15f && look.x < 0.2f);
        Run("click ChangeCamera", "wait 5");
        Assert.True(Vector3.Distance(camera.position, Find("CameraAbove").transform.position) < 0.1f);
        Assert.True(camera.rotation.x > 0.5f);
    }

    [Fact]
    public void EscapeAsksInTheLanguageAndGoesBackOrQuits()
    {
        // Turkish saved before the relaunch makes the quit question Turkish, and two Escapes still
        // leave one QuestionText. No closes it, and Yes sets isQuitting. In CarSelect, Escape then
        // Yes returns to Menu. In LevelSelect, Escape alone goes to CarSelect.
        Launch();
        PlayerPrefs.SetString("CurrentLanguage", "tr");
        Relaunch("key Escape", "key Escape");
        Assert.Single(GameObject.FindObjectsOfType<Text>(), t => t.gameObject.name == "QuestionText");
        Assert.Equal("Oyundan çıkmak istiyor musunuz?", TextOf("QuestionText"));
        Run("click No");
        Assert.Null(Find("Question"));
        Assert.False(Application.isQuitting);
        Run("key Escape", "click Yes");
        Assert.True(Application.isQuitting);
        Relaunch("click Play", "key Escape", "click Yes");
        Assert.Equal("Menu", Scene);
        Relaunch("click Play", "click Select", "key Escape");
        Assert.Equal("CarSelect", Scene);
    }

    [Fact]
    public void TheStoreLinkOpensTheStorePage()
    {
        Launch();
        // The OpenURL line is looked for in the console output, which is captured around the click
        // and restored in finally so later output isn't lost.
        TextWriter console = System.Console.Out;
        var output = new StringWriter();
        System.Console.SetOut(output);
        try { Run("click Store"); } finally { System.Console.SetOut(console); }
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", output.ToString());
    }
}
