/*
 * Serializable data for one car: base stats, price and prefabs set as data, plus bought speed and
 * drift bonuses kept in PlayerPrefs under keys built from Name.
 */
using UnityEngine;

[System.Serializable]
public class Car {
    public int ID;

    public string Name;

    public float Drift;

    public float Speed;

    public float DriftExtra {
        // The key depends only on Name, so cars sharing a Name share bonuses. An unset bonus reads
        // as 0.
        get { return PlayerPrefs.GetFloat(Name + "ExtraDrift",0); }
        set { PlayerPrefs.SetFloat(Name + "ExtraDrift", value); }
    }

    public float SpeedExtra {
        get { return PlayerPrefs.GetFloat(Name + "ExtraSpeed", 0); }
        set { PlayerPrefs.SetFloat(Name + "ExtraSpeed", value); }
    }

    public int Price;

    public GameObject GaragePrefab;
    public GameObject GamePrefab;

    public Car() {
        Name = System.String.Empty;
        Drift = 0;
        Speed = 0;
        Price = 0;
    }
}
