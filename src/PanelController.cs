/*
 * Switches the main menu between its menu and options panels, and starts loading CarSelect. On
 * Start it applies the saved quality level from UserInterface and hides Options, so the menu shows
 * first.
 */
using UnityEngine;
using UnityEngine.UI;
public class PanelController : MonoBehaviour
{
    public GameObject Options;
    public GameObject Menu;
    public GameObject Loading;
    public void OpenSettings()
    {
        Menu.SetActive(false);
        Options.SetActive(true);
    }

    public void CloseSettings()
    {
       
        Options.SetActive(false);

        Menu.SetActive(true);

    }

    public void LoadScene()
    {
        ManagerBase<GameManager>.Instance.LoadLevel("CarSelect");
    }
    void Start()
    {
        
        QualitySettings.SetQualityLevel(UserInterface.QualityLevel);
        Options.SetActive(false);
    }
}
