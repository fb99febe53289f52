/*
 * Serializable description of one language: its word list indexed by position, name, icon, display
 * string and font. Each new instance takes the next value of a static counter as its ID. The
 * constructor always assigns LanguageManager's default font, because FontIsOverrided is still
 * false when the constructor runs.
 */
using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public class Language  {
    /// <summary>
    /// Shared by all instances and not saved, so IDs follow construction order: the first instance
    /// gets 1, the second gets 2.
    /// </summary>
    static int SID = 0;

    /// <summary>
    /// Gerekli Kelimeler | Bu kelimelerin aynı sayıda ve sırayla girilmesi gereklidir
    /// </summary>
    public List<string> Words = new List<string>();

    public string this[int index] {
        get { return Words[index]; }
    }

    public int ID;
    public float Version;
    public string Name = string.Empty;
    public Texture2D Icon;

    public string Show = string.Empty;
    public Font OverrideFont;
    public bool FontIsOverrided;
    public Language() {
        if(FontIsOverrided == false) {
            OverrideFont = ManagerBase<LanguageManager>.Instance.DefaultFont;
        }
        SID++;
        ID = SID;
    }

}
