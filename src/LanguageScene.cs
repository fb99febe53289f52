/*
 * Language picker shown on first launch. It fills the Panel grid with one icon button per language
 * in LanguageManager's current pack. Each button sets the language by the button's name and
 * reveals the hidden Next button, which loads the scene of Next's LevelLoader. On later launches
 * it goes straight to Menu.
 */
using UnityEngine;
using UnityEngine.UI;
public class LanguageScene : MonoBehaviour
{
    public GameObject ButtonObject;
    private GameObject _panelObject, _nextObject;
    // Use this for initialization
    void Start()
    {
        // Reading FirstOpen stores its key, so this branch runs only on the first launch.
        if (!UserInterface.FirstOpen)
        {
            // Next is looked up before it is hidden, because GameObject.Find does not return
            // inactive objects.
            _nextObject = GameObject.Find("Next");
            _nextObject.SetActive(false);
            LanguagePack pack = ManagerBase<LanguageManager>.Instance.CurrentPack;
            _panelObject = GameObject.Find("Panel");
            // Each cell is a sixth of the screen in integer division; 1920x1080 gives 320x180.
            _panelObject.GetComponent<GridLayoutGroup>().cellSize = new Vector2(Screen.width / 6, Screen.height / 6);
            if (pack == null || _panelObject == null) { return; }
            for (int i = 0; i < pack.Languages.Count; i++)
            {
                GameObject button = Instantiate(ButtonObject, Vector3.zero, Quaternion.identity) as GameObject;
                Image img = button.GetComponent<Image>();
                // The button's name carries the language Name that ButtonOnClicked passes to
                // LanguageManager.Set.
                button.name = pack.Languages[i].Name;
                button.transform.SetParent(_panelObject.transform, false);
                Button but = button.GetComponent<Button>();
                img.sprite = pack.Languages[i].Icon.ToSprite();
                but.onClick.AddListener(() =>
                {
                    ButtonOnClicked(but);
                    // Each language click replaces Next's listener, so Next calls Load once.
                    _nextObject.GetComponent<Button>().onClick.RemoveAllListeners();
                    _nextObject.GetComponent<Button>().onClick.AddListener(() => {
                        _nextObject.GetComponent<LevelLoader>().Load();
                    });
                    _nextObject.SetActive(true);
                    
                });
            }
        }
        else
        {
            ManagerBase<GameManager>.Instance.LoadLevel("Menu");
        }
    }

    public void ButtonOnClicked(Button button) {
        ManagerBase<LanguageManager>.Instance.Set(button.gameObject.name);
    }
}
