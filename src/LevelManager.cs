using UnityEngine;
using System;


// Oyun Seviye Yönetimi

public class LevelManager : ManagerBase<LevelManager> {
    // Level Pack
    [HideInInspector]
    public LevelPack LevelPack;

    public override void Initialize() {
        base.Initialize();

        // Only the first LevelPack found under Resources/LevelPack is used; with none present this
        // index throws during initialization.
        LevelPack = Resources.LoadAll<LevelPack>("LevelPack")[0];
        gameObject.name = "LevelManager";

    }

    

    /// <summary>
    /// Static so the chosen mission index survives the scene load between the mission list and the
    /// race scene.
    /// </summary>
    public static int CurrentInsideIndex { get; set; }

    /// <summary>
    /// Aktif olan leveli kaydeder ve geri döner.
    /// </summary>
    public int ActiveIndex {
        get { return PlayerPrefs.GetInt("Level_ActiveIndex", 0); }
        set { PlayerPrefs.SetInt("Level_ActiveIndex",value); }
    }

    /// <summary>
    /// İç leveller ile ilgili Erişilen Level
    /// </summary>
    public int AvaibleInside {
        // Keyed per level name, so each level tracks its own highest reachable mission; with no
        // key stored, mission 0 is still reachable.
        get { return PlayerPrefs.GetInt("ActiveInside" + ActiveLevel.Name); }
    }

    public bool IsAvaibleInside(int inside) {
        return inside <= AvaibleInside;
    }

    public void SetAvaible(int value) {
        // Only raises the stored value, so replaying an earlier mission never relocks later ones.
        if(value > AvaibleInside) {
            PlayerPrefs.SetInt("ActiveInside" + ActiveLevel.Name, value);
        }
    }

    /// <summary>
    /// Aktif olan leveli geri döner. Geri dönülen level bir leveldir.
    /// </summary>
    public Level ActiveLevel {
        get {
            Debug.Log("Aktif Level istenildi Index : " + ActiveIndex);
            return Get(ActiveIndex);
        }
    }

    /// <summary>
    /// Belirlenen Indexli leveli döner.
    /// </summary>
    /// <param name="n"></param>
    /// <returns></returns>
    public Level Get(int n) {
        return LevelPack.Levels[n];
    }

    /// <summary>
    /// Deducts money and marks the level owned in one step; returns false and changes nothing when
    /// money is short.
    /// </summary>
    public static bool Buy(Level level) {

        if (UserInterface.Money >= level.Price) {
            UserInterface.Money = UserInterface.Money - level.Price;
            PlayerPrefs.SetInt("Level_" + level.Name, 1);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Levelin alınıp alınmadığını kontrol eder.
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public static bool IsBuyed(Level level) {
        // Ownership is the presence of the key, not its value.
        if(PlayerPrefs.HasKey("Level_" + level.Name)) {
            return true;
        }
        return false;
    }

    public static int Inside(int index) {
       // Star count per mission of the active level, 0 when the mission was never finished.
       return PlayerPrefs.GetInt("Level_" + ManagerBase<LevelManager>.Instance.ActiveLevel.Name +  "_" + index, 0);
    }

    public static void InsideStar(int index,int value) {
        // Only raises the stored count, so a worse run keeps the better star count.
        if (value > Inside(index)) {
            PlayerPrefs.SetInt("Level_" + ManagerBase<LevelManager>.Instance.ActiveLevel.Name  + "_" + index, value);
        }
    }

    public void NextLevel(int star) {
        Debug.Log("CurrentInsideIndex " + CurrentInsideIndex);
        // Stars are saved before deciding where to go, so they persist even when this was the last
        // mission.
        InsideStar(CurrentInsideIndex, star);
        // MissionCount 3 and index 1 gives 3 > 2, so there is a next mission; at index 2 it
        // returns to level select.
        if (ActiveLevel.MissionCount > CurrentInsideIndex + 1)
        {
            ManagerBase<GameManager>.Instance.NextLevel();
        }
        else {
            ManagerBase<GameManager>.Instance.LoadLevel("LevelSelect");
        }
    }
}
