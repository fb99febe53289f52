/*
 * Wraps the first pack under Resources/LanguagePack. It translates words and gives the current
 * font through that pack, and switches language by name or by stepping through the pack's list.
 * Every switch raises OnLanguageChanged so that listeners can refresh.
 */
using UnityEngine;

// Dil Yönetimi

public class LanguageManager : ManagerBase<LanguageManager> {
    public delegate void LanguageEventHandler();
    public event LanguageEventHandler OnLanguageChanged;

    // Language Pack
    [HideInInspector]
    public LanguagePack CurrentPack;

    public Font DefaultFont;

    public override void Initialize() {
        base.Initialize();
        CurrentPack = Resources.LoadAll<LanguagePack>("LanguagePack")[0];
        gameObject.name = "LanguageManager";
    }

    /// <summary>
    /// Kelimenin mevcut dildeki anlamı
    /// </summary>
    public string this[string word] {
        get { return CurrentPack[word]; }
    }

    public Font CurrentFont {
        get { return CurrentPack.GetCurrentLanguage().OverrideFont; }
    }

    public void Set(string name) {
        CurrentPack.CurrentLanguage = name;
        if (OnLanguageChanged != null) {
            OnLanguageChanged();
        }
    }

    public void Next() {
        Move(1);
    }

    public void Previous() {
        Move(-1);
    }

    void Move(int step) {
        int count = CurrentPack.Languages.Count;
        int index = CurrentPack.Languages.IndexOf(CurrentPack.GetCurrentLanguage());
        // Adding count keeps the index non-negative. With 3 languages, Previous from index 0 gives
        // (0-1+3)%3 = 2; if the current language is not in the list, IndexOf gives -1 and Next
        // picks (-1+1+3)%3 = 0.
        Set(CurrentPack.Languages[(index + step + count) % count].Name);
    }
}
