/*
 * Static wrapper over PlayerPrefs for settings and progress: quality, control scheme, per-level
 * high scores, the first-launch flag, money and volumes. Money is the only value that raises an
 * event, MoneyChanged, when it changes.
 */
using UnityEngine;

public class UserInterface  {

    public delegate void UserInterfaceHandler();
    public static event UserInterfaceHandler MoneyChanged;

    public static int QualityLevel {
        // Reads as 2 when never set.
        get { return PlayerPrefs.GetInt("QualityLevel", 2); }
        set { PlayerPrefs.SetInt("QualityLevel", value); }
    }


    public static int Controller {
        // Reads as 0 when no scheme has been chosen; ControllerControl treats 1 to 3 as schemes.
        get { return PlayerPrefs.GetInt("Controller"); }
        set { PlayerPrefs.SetInt("Controller", value); }
    }

    public static string GetHighScore(Level level) {
        // Scores are stored as strings keyed by level name and read as "0" when missing.
        return PlayerPrefs.GetString("HIGH_" + level.Name, "0");
    }

    public static void SetHighScore(Level level,string value) {
        PlayerPrefs.SetString("HIGH_" + level.Name, value);
    }

    /// <summary>
    /// Daha önce açılmış ise True, ilk açılış ise False geri gönderir
    /// </summary>
    public static bool FirstOpen {
        // Reading this property has a side effect: the first read saves the key and returns false,
        // and every later read returns true.
        get {
            if (PlayerPrefs.HasKey("FirstOpen")) {
                return true;
            }
            PlayerPrefs.SetInt("FirstOpen", 1);
            return false;
        }
     
    }

    /// <summary>
    /// Para sınırı
    /// </summary>
    public static float Money {
        // A new player starts with 1000.
        get { return PlayerPrefs.GetFloat("Money",1000); }
        
        set {
            // Setting the same value skips both the write and the event.
            if(Money == value) {
                return;
            }
            PlayerPrefs.SetFloat("Money",value);
            if(MoneyChanged != null)  {
                MoneyChanged();
            }
        }
    }

    /// <summary>
    /// Müzik Sesi
    /// </summary>
    public static float MusicVolume {
        get { return PlayerPrefs.GetFloat("MusicVolume", 1f); }
        set { PlayerPrefs.SetFloat("MusicVolume", value); }
    }

    /// <summary>
    /// Seslerin Sesi
    /// </summary>
    public static float SoundVolume {
        get { return PlayerPrefs.GetFloat("SoundVolume", 1f); }
        set { PlayerPrefs.SetFloat("SoundVolume", value); }
    }


}
