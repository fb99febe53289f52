/*
 * Handles the Escape key on one screen. With ExitGame off and IsNotAnswerable on, it loads
 * BackLevel at once. Otherwise it spawns a confirmation prompt from the CreateQuestion prefab,
 * with its label looked up through LanguageManager using Key. The prompt's second button quits the
 * application when ExitGame is set, and otherwise loads BackLevel.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackTo : MonoBehaviour {

    public string Key;

    public GameObject CreateQuestion;

    public string BackLevel;

    private GameObject instantiated;

    

    public bool ExitGame;

    public bool IsNotAnswerable;

    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // A screen that is not answerable goes back at once, with no prompt.
            if(ExitGame == false) {
                if (IsNotAnswerable)
                {
                    Application.LoadLevel(BackLevel);
                    return;
                }            
            }

            // While a prompt exists, further Escape presses are ignored. Once the prompt is
            // destroyed, Unity's null check makes this field compare equal to null, so the next
            // press opens a new prompt.
            if (instantiated != null) {
                return;
            }


            instantiated = Instantiate(CreateQuestion, Vector3.zero, Quaternion.identity) as GameObject;
            // The prefab must have a content panel at child 0 and a second child at index 1, which
            // stays hidden until the confirm button swaps the two.
            instantiated.transform.GetChild(1).gameObject.SetActive(false);
            // The panel's first button cancels by destroying the prompt.
            instantiated.transform.GetChild(0).transform.GetChild(0).GetComponent<Button>().onClick.AddListener(() => {
                if (instantiated != null) {
                    Destroy(instantiated);
                }
            });
            instantiated.transform.GetChild(0).transform.GetChild(1).GetComponent<Button>().onClick.AddListener(() => {                
                if (ExitGame)
                {
                    Application.Quit();
                }
                else
                {
                    instantiated.transform.GetChild(0).gameObject.SetActive(false);
                    instantiated.transform.GetChild(1).gameObject.SetActive(true);
                    Application.LoadLevel(BackLevel);
                }
            });
            // The label sits under the panel's child 2, at that child's first child.
            instantiated.transform.GetChild(0).transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text = ManagerBase<LanguageManager>.Instance[Key];
        }
    }
}
