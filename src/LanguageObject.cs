using UnityEngine;
using UnityEngine.UI;

public class LanguageObject : MonoBehaviour {
    
    public string Text;
    void OnValidate() {
        gameObject.name = Text;
    }


    void Start() {
        // Start sets only the text; the font is applied on the first language change.
        GetComponent<Text>().text = ManagerBase<LanguageManager>.Instance[Text];
        ManagerBase<LanguageManager>.Instance.OnLanguageChanged += new LanguageManager.LanguageEventHandler(Instance_OnLanguageChanged);
    }

    void Instance_OnLanguageChanged() {
        GetComponent<Text>().text = ManagerBase<LanguageManager>.Instance[Text];
        GetComponent<Text>().font = ManagerBase<LanguageManager>.Instance.CurrentFont;
    }
}
