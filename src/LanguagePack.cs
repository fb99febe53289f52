/*
 * Stores word keys with their translations and returns a key's text in the active language. The
 * indexer finds the key's position in Words and uses that position to index the current Language,
 * so each Language must list its meanings in the same order as Words. The active language name is
 * cached here, loaded from PlayerPrefs on first read and saved back there whenever it is set.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

[Serializable]
public class LanguagePack : ScriptableObject
{
    /// <summary>
    /// Kelimeler
    /// </summary>
    public List<string> Words = new List<string>();

    /// <summary>
    /// Kelimelerin o dillerdeki anlamları
    /// </summary>
    public List<Language> Languages = new List<Language>();

    /// <summary>
    /// An empty value means the name has not been loaded yet.
    /// </summary>
    string _CurrentLanguage = string.Empty;

    /// <summary>
    /// Kelimenin mevcut dildeki anlamı
    /// </summary>
    /// <param name="Word"></param>
    /// <returns></returns>
    public string this[string Word]
    {
        get
        {
            int wordIndex = Words.IndexOf(Word);
            // Words not in the list return an empty string instead of indexing.
            return wordIndex == -1 ? string.Empty : GetCurrentLanguage()[wordIndex];
        }
    }

    /// <summary>
    /// Mevcut dili bulup getiriyor.
    /// </summary>
    /// <returns>Language</returns>
    public Language GetCurrentLanguage()
    {
		// Matches Name exactly and returns null when no entry has the current name.
		return Languages.FirstOrDefault(t => t.Name == CurrentLanguage);
    }

    public string CurrentLanguage
    {
        get
        {
            // Because emptiness marks "not loaded", assigning an empty string makes the next read
            // load from PlayerPrefs again.
            if (string.IsNullOrEmpty(_CurrentLanguage))
            {
                string defaultLanguage = "en";

                // The device language only picks the fallback, "tr" for Turkish and "en" for all
                // others; a saved choice in PlayerPrefs wins over it.
                switch (Application.systemLanguage)
                {
                    case SystemLanguage.Turkish:
                        defaultLanguage = "tr";
                        break;
                    default:
                        break;
                }

                _CurrentLanguage =
                    PlayerPrefs.GetString("CurrentLanguage", defaultLanguage);
            }

            return _CurrentLanguage;
        }
        set
        {
            _CurrentLanguage = value;
            // Saving the name keeps it across restarts, where it overrides the system-language
            // fallback.
            PlayerPrefs.SetString("CurrentLanguage", value);
        }
    }
}
