/*
 * Runs the options screen: stepping the quality level, choosing the control scheme, switching
 * language and wiping all saved data. Start takes the Buttons button's sprite as the inactive look
 * and highlights the button that matches UserInterface.Controller (1 acceleration, 2 buttons, 3
 * steering). It then wires the three buttons so a click resets all of them and highlights the
 * clicked one. Start also subscribes to the LanguageManager's change event, so the quality label
 * and language icon are redrawn in the new language. Quality changes go through QualitySettings
 * and are copied into UserInterface.QualityLevel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
public class OptionsScript : MonoBehaviour
{
    public Image LanguageIcon;

    public Sprite ButtonActiveSprite;
    /// <summary>
    /// Set in Start from ButtonsButton's first sprite, and used as the inactive look for all three
    /// control buttons.
    /// </summary>
    Sprite ResetSprite;
    public Button AccelerationButton, SteeringButton, ButtonsButton;//hepsinde
    public Slider MusicSlider, SoundSlider;
    public GameObject MusicObject;
    public GameObject DeletePanel;
    public Text QualityText;
    public Image QualityRease;
    public Image QualityDuse;
    void ResetButton()
    {
        AccelerationButton.GetComponent<Image>().sprite = ResetSprite;
        SteeringButton.GetComponent<Image>().sprite = ResetSprite;
        ButtonsButton.GetComponent<Image>().sprite = ResetSprite;
    }

    public void QualityIncrease()
    {
        
        QualitySettings.IncreaseLevel();
        QualityUpdate();
    }
    public void QualityReduce()
    {
        QualitySettings.DecreaseLevel();
        QualityUpdate();
    }
    void QualityUpdate()
    {
        // Hides the decrease image at level 0 and the increase image at level 5.
        QualityDuse.enabled = !(QualitySettings.GetQualityLevel() == 0);
        QualityRease.enabled = !(QualitySettings.GetQualityLevel() == 5);
        // Stored so that PanelController.Start can apply the same level again.
        UserInterface.QualityLevel = QualitySettings.GetQualityLevel();
        // The quality level's name from QualitySettings is used as the translation key.
        QualityText.text = ManagerBase<LanguageManager>.Instance[QualitySettings.names[QualitySettings.GetQualityLevel()]];
    }
    void Start()
    {

        QualityText.text = ManagerBase<LanguageManager>.Instance[QualitySettings.names[QualitySettings.GetQualityLevel()]];
        LanguageIcon.sprite = ManagerBase<LanguageManager>.Instance.CurrentPack.GetCurrentLanguage().Icon.ToSprite();
        // Must be read before ResetButton, which gives this sprite to all three buttons.
        ResetSprite = ButtonsButton.GetComponent<Image>().sprite;
        ResetButton();
        // A value other than 1, 2 or 3 leaves all three buttons in the inactive look.
        switch (UserInterface.Controller)
        {
            case 1:
                AccelerationButton.GetComponent<Image>().sprite = ButtonActiveSprite;
                break;

            case 2:
                ButtonsButton.GetComponent<Image>().sprite = ButtonActiveSprite;
                break;

            case 3:
                SteeringButton.GetComponent<Image>().sprite = ButtonActiveSprite;
                break;
        }

        ButtonsButton.onClick.AddListener(() =>
        {
            ResetButton();
            ButtonsButton.GetComponent<Image>().sprite = ButtonActiveSprite;
            UserInterface.Controller = 2;
        });
        AccelerationButton.onClick.AddListener(() =>
        {
            ResetButton();
            AccelerationButton.GetComponent<Image>().sprite = ButtonActiveSprite;
            UserInterface.Controller = 1;
        });
        SteeringButton.onClick.AddListener(() =>
        {
            ResetButton();
            SteeringButton.GetComponent<Image>().sprite = ButtonActiveSprite;
            UserInterface.Controller = 3;
        });

        // Redraws the quality label and icon on every change the LanguageManager announces.
        ManagerBase<LanguageManager>.Instance.OnLanguageChanged += Instance_OnLanguageChanged;
       
    }

    void Instance_OnLanguageChanged()
    {
        QualityText.text = ManagerBase<LanguageManager>.Instance[QualitySettings.names[QualitySettings.GetQualityLevel()]];
        // The icon is refreshed only while the image is still assigned.
        if (LanguageIcon != null)
        {
            LanguageIcon.sprite = ManagerBase<LanguageManager>.Instance.CurrentPack.GetCurrentLanguage().Icon.ToSprite();
        }
    }

   
    public void PreviousLanguage()
    {
        ManagerBase<LanguageManager>.Instance.Next();
    }

    public void NextLanguage()
    {

        ManagerBase<LanguageManager>.Instance.Previous();
    }
    public void CreateDeletePanel()
    {
        DeletePanel.SetActive(true);
    }

    public void YesAll()
    {
        ResetAllSettings();
    }

    public void NoAll()
    {
        DeletePanel.SetActive(false);
    }

    public void ResetAllSettings()
    {
        // Deletes every PlayerPrefs key, the saved language and control scheme among them, then
        // loads scene index 0.
        PlayerPrefs.DeleteAll();
        Application.LoadLevel(0);
    }

}
