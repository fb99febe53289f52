/*
 * Runs the in-race HUD. On Start it finds the Target-tagged DistanceNextLevel and either begins
 * with the saved control scheme or shows the scheme chooser. Once started, each frame drains three
 * star images one after another at a difficulty-based rate. It writes the remaining star count
 * into Dnl so the finish can award it, and shows the game-over menu when all three are empty. It
 * also toggles the escape menu, reloads or leaves the scene, and runs the nitro button cooldown.
 */
using UnityEngine;
using UnityEngine.UI;
public class ControllerControl : MonoBehaviour {
    public GameObject ControllerAcceleration;
    public GameObject ControllerButtons;
    public GameObject ControllerSteer;
    public GameObject SelectController;
    public GameObject GameOverMenu;
    public GameObject EscapeMenu;

    public bool IsStarted;
    public Image Star1, Star2, Star3;
    public DistanceNextLevel Dnl;
	void Update () {
        if (IsStarted && Dnl != null)
        {
            float fallSpeed = 0f;
            // ActiveIndex 0, 1 and 2 pick the easy, normal and hard rates. Any other value leaves
            // fallSpeed at 0, so the stars never drain.
            switch (ManagerBase<LevelManager>.Instance.ActiveIndex)
            {
                case 0:
                    fallSpeed = ManagerBase<GameManager>.Instance.EasyLevel;
                    break;
                case 1:
                    fallSpeed = ManagerBase<GameManager>.Instance.NormalLevel;
                    break;
                case 2:
                    fallSpeed = ManagerBase<GameManager>.Instance.HardLevel;
                    break;
            }

            // The third star drains first, then the second, then the first. At a rate of 0.1 per
            // second, a full image (fillAmount 1) empties in 10 s, so all three last about 30 s.
            if (Star3.fillAmount > 0)
            {
                Star3.fillAmount -= fallSpeed * Time.deltaTime;
                Dnl.StarSize = 3;
            }
            else
            {
                if (Star2.fillAmount > 0)
                {
                    Dnl.StarSize = 2;
                    Star2.fillAmount -= fallSpeed * Time.deltaTime;
                }
                else
                {
                    if (Star1.fillAmount > 0)
                    {
                        Star1.fillAmount -= fallSpeed * Time.deltaTime;
                        Dnl.StarSize = 1;
                    }
                    else
                    {
                        // StarSize 0 keeps DistanceNextLevel from finishing the level. Because
                        // IsStarted stays true, GameOver is called again every later frame.
                        Dnl.StarSize = 0;
                        GameOver();
                    }
                }
            }
        }
        // Escape toggles the menu whether or not the race has started.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            EscapeMenu.SetActive(!EscapeMenu.activeSelf);
        }
	}

    void GameOver() {
        EscapeMenu.SetActive(false);
        GameOverMenu.SetActive(true);
    }
    public void Retry()
    {
        // Reloads the current scene by its name.
        Application.LoadLevel(Application.loadedLevelName);
    }

    public void ReturnTheMenu()
    {
        Application.LoadLevel("LevelSelect");
    }

    void Start() {
        // If nothing carries the Target tag, Dnl stays null and the star timer never runs.
        // DistanceNextLevel tags itself in Awake, which happens before this Start.
        if(GameObject.FindWithTag("Target")){
            Dnl = GameObject.FindWithTag("Target").GetComponent<DistanceNextLevel>();
        }

        // Controller reads 0 when no scheme has ever been saved, so the chooser is shown. The
        // chooser's buttons call the Set*Default methods, which save the choice and call Begin.
        if(UserInterface.Controller != 0) {
            Begin();
        } else {
            SelectController.SetActive(true);
        }
    }

    /// <summary>
    /// Locks the Nitro button for the pack's NitroTimeSpan seconds. VisibilityNitroTrue then
    /// unlocks it and turns boost off on this object's MobileInput.
    /// </summary>
    public void VisibilityNitroFalse()
    {
        GameObject.Find("Nitro").GetComponent<Button>().interactable = false;
        Invoke("VisibilityNitroTrue", ManagerBase<CarManager>.Instance.CurrentPack.NitroTimeSpan);
    }

    public void VisibilityNitroTrue() {
        GameObject.Find("Nitro").GetComponent<Button>().interactable = true;
        Invoke("ElseTrue", ManagerBase<CarManager>.Instance.CurrentPack.NitroTimeSpan);
        GetComponent<MobileInput>().SetBoost(false);
    }


    void Begin()
    {
        IsStarted = true;
        SelectController.SetActive(false);
        // Each case hides the other two control sets, leaving only the chosen one visible. Values
        // outside 1 to 3 leave all three sets shown.
        switch(UserInterface.Controller) {
            // Acceleration
            case 1: ControllerButtons.SetActive(false); ControllerSteer.SetActive(false); break;
            // Buttons
            case 2: ControllerAcceleration.SetActive(false); ControllerSteer.SetActive(false); break;
            // ESteering
            case 3: ControllerAcceleration.SetActive(false); ControllerButtons.SetActive(false); break;
        }
    }




    public void SetAccelerationDefault() {
        UserInterface.Controller = 1;
        Begin();
    }
    public void SetButtonsDefault() {
        UserInterface.Controller = 2;
        Begin();
    }
    public void SetSteeringDefault() {
        UserInterface.Controller = 3;
        Begin();
    }


}
