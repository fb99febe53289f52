// The start: a console player that does the engine's part. It adds the game's scenes in build order,
// each built in code with just the objects that its scripts use or find by name, as the Unity scene
// would hold them (art left blank), then runs one frame after each typed command.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Has no fields of its own: the state of a run lives in the objects the builder methods create and
/// in engine classes such as SceneManager and PlayerPrefs.
/// </summary>
public static class Player
{
    public static void Main()
    {
        // Bound before Start, so prefs read during the first scene's first frame already come from
        // the saved file.
        PlayerPrefs.UseFile(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json"));
        Start();
        string line;
        // The loop ends when input runs out (ReadLine gives null) or when a command led the game
        // to call Application.Quit.
        while (!Application.isQuitting && (line = Console.ReadLine()) != null)
        {
            // Blank replies print nothing, so commands that succeed stay silent.
            string said = Command(line);
            if (said.Length > 0) Console.WriteLine(said);
        }
    }

    // A launch: the scenes in build order, then scene 0 loaded.
    public static void Start()
    {
        SceneManager.Clear();
        // Build indexes follow the order of these calls, so Language is index 0, the scene
        // LoadLevel(0) opens below.
        SceneManager.AddScene("Language", Language);
        SceneManager.AddScene("Menu", Menu);
        SceneManager.AddScene("CarSelect", CarSelect);
        SceneManager.AddScene("LevelSelect", LevelSelect);
        // Mission scenes are named after the level, an underscore and the mission number from 0. A
        // level City with MissionCount 3 adds City_0, City_1 and City_2, the names
        // GameManager.NextLevel loads.
        foreach (Level level in Resources.LoadAll<LevelPack>("LevelPack")[0].Levels)
        {
            for (int i = 0; i < level.MissionCount; i++) SceneManager.AddScene(level.Name + "_" + i, Mission);
        }
        // In the Application stub this only records the pending load; the keyless Frame call that
        // follows is what performs it.
        Application.LoadLevel(0);
        Frame(new KeyCode[0]);
    }

    // A frame that loads a scene is followed by the new scene's first frame, as a screen shows it.
    static void Frame(KeyCode[] keys)
    {
        // The first frame gets the command's keys. While SceneManager.Frame reports that a scene
        // was loaded, a further keyless frame runs, so the new scene has had its first frame
        // before the next command is read.
        for (bool loaded = SceneManager.Frame(keys); loaded && !Application.isQuitting; ) loaded = SceneManager.Frame();
    }

    // Runs one command, then one frame (wait: frames for that much game time); returns what it says.
    public static string Command(string line)
    {
        // words[0] picks the command and words[1] is its name or number. Extra spaces are dropped,
        // and an empty line gives no words.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string name = words.Length > 1 ? words[1] : "", said = "";
        float number;
        // Parsed with the invariant culture whatever the command; if parsing fails, number stays
        // 0. For example, "wait 0.5" gives 0.5 and "steer left" gives 0.
        float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        KeyCode[] keys = new KeyCode[0];
        // Every command, even an unknown one, advances at least one frame.
        int frames = 1;
        switch (words.Length > 0 ? words[0] : "")
        {
            case "click":
                // When several buttons share a name, such as Retry in both mission menus, the last
                // one found is clicked.
                Button button = GameObject.FindObjectsOfType<Button>().LastOrDefault(b => b.gameObject.name == name);
                if (button == null) said = "no button " + name;
                else if (!button.interactable || !button.enabled) said = name + " is not interactable";
                else button.onClick.Invoke();
                break;
            case "key":
                KeyCode key;
                // Enum.TryParse is case-sensitive and also takes numbers, so both "Escape" and
                // "27" press Escape.
                if (Enum.TryParse(name, out key)) keys = new[] { key };
                else said = "no key " + name;
                break;
            case "wait":
                // Seconds become frames at the fixed deltaTime of 0.02. "wait 1" runs 50 frames,
                // while "wait 0.001" rounds to 0 and is raised to the minimum of 1.
                frames = Math.Max(1, (int)Math.Round(number / Time.deltaTime));
                break;
            case "move":
                // Both objects are found by name. For example, "move Car Target" puts the car on
                // the mission's end object.
                GameObject what = GameObject.Find(name), to = words.Length > 2 ? GameObject.Find(words[2]) : null;
                if (what == null || to == null) said = "no such object";
                else what.transform.position = to.transform.position;
                break;
            case "steer":
                SteeringWheel wheel = GameObject.FindObjectOfType<SteeringWheel>();
                if (wheel == null) said = "no steering wheel";
                else wheel.Angle = number;
                break;
            case "show":
                said = Show();
                break;
            default:
                // An unknown word or an empty line gets this help text and still runs one frame.
                said = "commands: click NAME, key NAME, wait SECONDS, move NAME TO, steer ANGLE, show";
                break;
        }
        // Keys are pressed only in the first frame, so a key is never repeated across frames; the
        // loop stops early once the game quits.
        for (int i = 0; i < frames && !Application.isQuitting; i++) Frame(i == 0 ? keys : new KeyCode[0]);
        return said;
    }

    static string Show()
    {
        var text = new StringBuilder("scene " + Application.loadedLevelName);
        // Roots are the transforms without a parent, and each is printed with its children
        // indented beneath it.
        foreach (Transform root in GameObject.FindObjectsOfType<Transform>().Where(t => t.parent == null)) Show(root, 0, text);
        return text.ToString();
    }

    static void Show(Transform transform, int depth, StringBuilder text)
    {
        GameObject o = transform.gameObject;
        // An inactive object is skipped together with its whole subtree, since children are only
        // visited further down.
        if (!o.activeSelf) return;
        text.Append('\n').Append(' ', depth * 2).Append(o.name);
        Text label = o.GetComponent<Text>();
        Image image = o.GetComponent<Image>();
        Button button = o.GetComponent<Button>();
        Slider slider = o.GetComponent<Slider>();
        Animator animator = o.GetComponent<Animator>();
        MobileInput input = o.GetComponent<MobileInput>();
        // A disabled Text is still listed, marked "(hidden)".
        if (label != null) text.Append(" text \"" + label.text + "\"" + (label.enabled ? "" : " (hidden)"));
        if (image != null)
        {
            Sprite sprite = image.sprite;
            // Falls back to the texture's name when the sprite's own name is empty.
            text.Append(" image " + (sprite == null ? "none" : sprite.name != "" ? sprite.name : sprite.texture.name));
            // Fill is printed only when it is not full, and colour only when it is not white, to
            // keep the listing short.
            if (image.fillAmount != 1) text.Append(" fill " + image.fillAmount.ToString("0.00"));
            if (!image.color.Equals(Color.white)) text.Append(" " + image.color);
            if (!image.enabled) text.Append(" (hidden)");
        }
        if (button != null) text.Append(button.interactable && button.enabled ? " button" : " button (not interactable)");
        if (slider != null) text.Append(" slider " + slider.value.ToString("0.00"));
        if (animator != null) text.Append(" animator " + string.Join(" ", animator.flags.Select(f => f.Key + "=" + f.Value)));
        if (input != null) text.Append(" steer " + input.Steer.ToString("0.00") + " boost " + input.Boost);
        // Position and rotation are printed only for the camera object, so camera moves can be
        // checked after a frame.
        if (o.GetComponent<CameraPosition>() != null) text.Append(" at " + transform.position + " rotation " + transform.rotation);
        // Each level of depth adds two spaces of indent.
        for (int i = 0; i < transform.childCount; i++) Show(transform.GetChild(i), depth + 1, text);
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var o = new GameObject(name);
        // Parented before SetActive, so an object made inactive already sits in its place in the
        // tree.
        if (parent != null) o.transform.SetParent(parent.transform);
        o.SetActive(active);
        return o;
    }

    static T Add<T>(string name, GameObject parent = null) where T : Component
    {
        return Make(name, parent).AddComponent<T>();
    }

    static Button MakeButton(string name, GameObject parent, UnityAction click)
    {
        GameObject o = Make(name, parent);
        o.AddComponent<Image>();
        Button button = o.AddComponent<Button>();
        // A null click leaves the button with no listener added here.
        if (click != null) button.onClick.AddListener(click);
        return button;
    }

    // A label that shows its word in the current language.
    static void Word(string word, GameObject parent)
    {
        // The label's object takes the untranslated word as its name, so show lists it under that
        // name next to its translated text.
        Add<Text>(word, parent).gameObject.AddComponent<LanguageObject>().Text = word;
    }

    static GameObject Music()
    {
        GameObject music = Make("Music");
        music.AddComponent<AudioSource>();
        music.AddComponent<MusicObject>();
        return music;
    }

    // The Escape prompt: child 0 holds No, Yes and the question text's holder; child 1 is a loading object.
    static void Escape(string key, string backLevel, bool exitGame, bool notAnswerable)
    {
        GameObject prompt = Make("Question");
        GameObject dialog = Make("Dialog", prompt);
        MakeButton("No", dialog, null);
        MakeButton("Yes", dialog, null);
        Add<Text>("QuestionText", Make("QuestionHolder", dialog));
        Make("Loading", prompt);
        BackTo back = Add<BackTo>("BackTo");
        back.Key = key;
        back.BackLevel = backLevel;
        back.ExitGame = exitGame;
        back.IsNotAnswerable = notAnswerable;
        // BackTo receives the prompt as an asset through SceneManager.MakeAsset, the same way the
        // language button and mission templates are passed.
        back.CreateQuestion = SceneManager.MakeAsset(prompt);
    }

    static void Language()
    {
        LanguageScene scene = Add<LanguageScene>("LanguageScene");
        GameObject button = Make("LanguageButton");
        button.AddComponent<Image>();
        button.AddComponent<Button>();
        scene.ButtonObject = SceneManager.MakeAsset(button);
        Add<GridLayoutGroup>("Panel");
        // Next carries a LevelLoader set to Menu, so clicking it leads to the menu scene.
        MakeButton("Next", null, null).gameObject.AddComponent<LevelLoader>().LevelName = "Menu";
        Music();
    }

    static void Menu()
    {
        PanelController panels = Add<PanelController>("Canvas");
        GameObject canvas = panels.gameObject;
        panels.Menu = Make("Menu", canvas);
        // Each button's caption is a Word label placed inside the button's own object.
        Word("Play", MakeButton("Play", panels.Menu, panels.LoadScene).gameObject);
        Word("Settings", MakeButton("Settings", panels.Menu, panels.OpenSettings).gameObject);
        Button store = MakeButton("Store", panels.Menu, null);
        // The store handler lives on a component of the button's own object, so the listener is
        // bound only after that component is added.
        store.onClick.AddListener(store.gameObject.AddComponent<adsclick>().AdsClick);
        Add<Text>("Money", canvas).gameObject.AddComponent<UserInterfaceMoney>();
        // Starts inactive; PanelController holds it in its Loading field.
        panels.Loading = Make("Loading", canvas, false);

        OptionsScript options = Add<OptionsScript>("Options", canvas);
        GameObject o = panels.Options = options.gameObject;
        Word("Controls", o);
        // Named sprites let show tell the active look from the plain one on the three control
        // buttons, which all start with the plain sprite.
        options.ButtonActiveSprite = new Sprite { name = "ButtonActive" };
        options.AccelerationButton = MakeButton("Acceleration", o, null);
        options.ButtonsButton = MakeButton("Buttons", o, null);
        options.SteeringButton = MakeButton("Steering", o, null);
        var look = new Sprite { name = "Button" };
        foreach (Button b in new[] { options.AccelerationButton, options.ButtonsButton, options.SteeringButton }) b.GetComponent<Image>().sprite = look;
        options.MusicSlider = Add<Slider>("MusicSlider", o);
        options.SoundSlider = Add<Slider>("SoundSlider", o);
        Word("Quality", o);
        // QualityDuse and QualityRease hold the Images of the reduce and increase buttons, not the
        // buttons themselves.
        options.QualityDuse = MakeButton("QualityReduce", o, options.QualityReduce).GetComponent<Image>();
        options.QualityText = Add<Text>("QualityText", o);
        options.QualityRease = MakeButton("QualityIncrease", o, options.QualityIncrease).GetComponent<Image>();
        Word("Language", o);
        MakeButton("PreviousLanguage", o, options.PreviousLanguage);
        options.LanguageIcon = Add<Image>("LanguageIcon", o);
        MakeButton("NextLanguage", o, options.NextLanguage);
        Word("Reset", MakeButton("Reset", o, options.CreateDeletePanel).gameObject);
        // The confirmation panel starts inactive; Reset's listener is CreateDeletePanel.
        options.DeletePanel = Make("DeletePanel", o, false);
        Word("Sure", options.DeletePanel);
        MakeButton("YesAll", options.DeletePanel, options.YesAll);
        MakeButton("NoAll", options.DeletePanel, options.NoAll);
        MakeButton("Close", o, panels.CloseSettings);
        options.MusicObject = Music();
        // From the menu, the escape prompt exits the game rather than going back to a scene.
        Escape("ExitQuestion", null, true, false);
    }

    static void CarSelect()
    {
        GarageManager garage = Add<GarageManager>("Garage");
        GameObject g = garage.gameObject;
        garage.position = Make("CarPosition", g);
        Add<Text>("CarName", g);
        garage.Money = Add<Text>("Money", g);
        garage.Money.gameObject.AddComponent<Animator>();
        garage.SpeedBar = Add<Slider>("SpeedBar", g);
        garage.DriftBar = Add<Slider>("DriftBar", g);
        garage.LockImage = Add<Image>("Lock", g);
        garage.PriceImage = Add<Image>("PriceImage", g);
        garage.CarPrice = Add<Text>("CarPrice", g);
        garage.BuyButton = MakeButton("Buy", g, null);
        // Goes through a lambda because NextStage needs the scene name as its argument.
        garage.Select = MakeButton("Select", g, () => garage.NextStage("LevelSelect"));
        garage.BuyExtraDrift = MakeButton("ExtraDrift", g, garage.ExtraDriftOpen);
        garage.BuyExtraSpeed = MakeButton("ExtraSpeed", g, garage.ExtraSpeedOpen);
        // Child 0 titles the speed purchase, child 1 the drift one: opening a panel hides the other title.
        garage.PanelBuy = Make("PanelBuy", g);
        Add<Text>("SpeedTitle", garage.PanelBuy).text = "Speed";
        Add<Text>("DriftTitle", garage.PanelBuy).text = "Drift";
        Add<Text>("PriceToExtra", garage.PanelBuy);
        MakeButton("BuyExtra", garage.PanelBuy, garage.BuyExtra);
        MakeButton("ClosePanel", garage.PanelBuy, garage.ClosePanel);
        MakeButton("Previous", g, garage.Previous);
        MakeButton("Next", g, garage.Next);
        MakeButton("Back", g, garage.Back);
        // Escape from car selection goes back to Menu.
        Escape("BackQuestion", "Menu", false, false);
    }

    static void LevelSelect()
    {
        // Named AdmobVNTISObject so that scripts finding it by name locate it.
        Add<AdmobVNTIS>("AdmobVNTISObject");
        LevelSelectControl levels = Add<LevelSelectControl>("LevelSelect");
        GameObject b = Make("LevelBase", levels.gameObject);
        levels.LevelName = Add<Text>("LevelName", b);
        levels.PanelImage = Add<Image>("LevelImage", b);
        levels.LockImage = Add<Image>("Lock", b);
        levels.IconPerTime = Add<Image>("IconPerTime", b);
        levels.LevelMoney = Add<Text>("LevelMoney", b);
        levels.HighScoreScore = Add<Text>("HighScore", b);
        levels.Missions = Add<Text>("Missions", b);
        levels.MissionsNumber = Add<Text>("MissionsNumber", b);
        levels.Buy = MakeButton("Buy", b, null);
        // The Play button is held in the Use field.
        levels.Use = MakeButton("Play", b, levels.Play);
        MakeButton("Previous", b, levels.Previous);
        MakeButton("Next", b, levels.Next);
        MakeButton("Back", b, levels.Back);
        levels.PanelAreYouSure = Make("AreYouSure", b);
        levels.IamSure = MakeButton("IamSure", levels.PanelAreYouSure, levels.AreYouYes);
        levels.No = MakeButton("No", levels.PanelAreYouSure, levels.AreYouNo);
        // Loading and InsideLevel start inactive, while AreYouSure starts active.
        levels.Loading = Make("Loading", levels.gameObject, false);

        levels.InsideLevel = Make("InsideLevel", levels.gameObject, false);
        InsideLevelControl inside = levels.InsideLevel.AddComponent<InsideLevelControl>();
        inside.LevelBase = b;
        inside.FatherObject = Make("MissionList", levels.InsideLevel);
        inside.EnabledStar = new Sprite { name = "StarOn" };
        inside.NonEnabledStar = new Sprite { name = "StarOff" };
        GameObject mission = Make("Mission");
        mission.AddComponent<Image>();
        mission.AddComponent<Button>();
        Add<Text>("Number", mission);
        // The mission template holds a Number text and three star images, Star1 to Star3;
        // InsideLevelControl receives it as an asset.
        for (int i = 1; i <= 3; i++) Add<Image>("Star" + i, mission);
        inside.InsideLevelObject = SceneManager.MakeAsset(mission);
        MakeButton("Back", levels.InsideLevel, inside.Back);
        // Escape here goes back to CarSelect, and the question is marked not answerable.
        Escape("BackQuestion", "CarSelect", false, true);
    }

    static void Mission()
    {
        ControllerControl control = Add<ControllerControl>("Controller");
        // MobileInput sits on the controller's own object, which ControllerSteering.MobileInput
        // points to below.
        MobileInput input = control.gameObject.AddComponent<MobileInput>();
        control.ControllerAcceleration = Make("AccelerationControls");
        control.ControllerButtons = Make("ButtonControls");
        control.ControllerSteer = Make("SteeringControls");
        GameObject wheel = Make("SteeringWheel", control.ControllerSteer);
        wheel.AddComponent<SteeringWheel>();
        wheel.AddComponent<ControllerSteering>().MobileInput = control.gameObject;
        // The controller picker, the game over menu and the pause menu all start inactive.
        control.SelectController = Make("SelectController", null, false);
        MakeButton("Acceleration", control.SelectController, control.SetAccelerationDefault);
        MakeButton("Buttons", control.SelectController, control.SetButtonsDefault);
        MakeButton("Steering", control.SelectController, control.SetSteeringDefault);
        control.GameOverMenu = Make("GameOver", null, false);
        control.EscapeMenu = Make("Pause", null, false);
        // Both menus get Retry and Return buttons under the same names, so a click targets the
        // last one found.
        foreach (GameObject menu in new[] { control.GameOverMenu, control.EscapeMenu })
        {
            MakeButton("Retry", menu, control.Retry);
            MakeButton("Return", menu, control.ReturnTheMenu);
        }
        control.Star1 = Add<Image>("Star1");
        control.Star2 = Add<Image>("Star2");
        control.Star3 = Add<Image>("Star3");
        // Nitro both turns boost on and calls VisibilityNitroFalse on the controller.
        MakeButton("Nitro", null, () => { input.SetBoost(true); control.VisibilityNitroFalse(); });

        GameObject car = Make("Car");
        // Tagged Car so that scripts looking the car up by tag find it.
        car.tag = "Car";
        // Point sits at z 100 and Target at z 200 along the same line, so moving the car to each
        // in turn covers the mission.
        Add<GiveSomePoint>("Point").transform.position = new Vector3(0, 0, 100);
        Add<DistanceNextLevel>("Target").transform.position = new Vector3(0, 0, 200);
        CameraPosition camera = Add<CameraPosition>("Camera");
        camera.transform.position = new Vector3(0, 10, -20);
        camera.LookTarget = car;
        // Index 0 is the view behind the car and index 1 the view from above; ChangeCamera steps
        // through them with camera.Next.
        camera.Cameras.Add(Make("CameraBehind"));
        camera.Cameras.Add(Make("CameraAbove"));
        camera.Cameras[0].transform.position = new Vector3(0, 3, -8);
        camera.Cameras[1].transform.position = new Vector3(0, 12, -4);
        MakeButton("ChangeCamera", null, camera.Next);
    }
}
