/*
 * Reads the first car pack found under Resources/CarPack and keeps purchase state in PlayerPrefs:
 * the chosen car's index under Car_ActiveIndex, and a Car_ plus car name key for each bought car.
 * Every purchase is paid from UserInterface.Money and goes through only when that money covers the
 * price. Extras are added to the Car object itself rather than to PlayerPrefs.
 */
using UnityEngine;

// Araba Yönetimi

public class CarManager : ManagerBase<CarManager> {
    // Car Pack
    [HideInInspector]
    public CarPack CurrentPack;

    public override void Initialize() {
        base.Initialize();
        // With no pack file in the folder, LoadAll gives an empty array and indexing [0] throws.
        CurrentPack = Resources.LoadAll<CarPack>("CarPack")[0];
        gameObject.name = "CarManager";
    }

    public int CarCount {
        get { return CurrentPack.Cars.Count; }
    }

    /// <summary>
    /// Seçilen arabayı kaydeder ve geri döner.
    /// </summary>
    public int ActiveIndex {
        get { return PlayerPrefs.GetInt("Car_ActiveIndex", 0); }
        set { PlayerPrefs.SetInt("Car_ActiveIndex", value); }
    }

    public Car Get(int n) {
        return CurrentPack.Cars[n];
    }

    public static bool Buy(Car car) {
        if (UserInterface.Money >= car.Price) {
            UserInterface.Money = UserInterface.Money - car.Price;
            PlayerPrefs.SetInt("Car_" + car.Name, 1);
            return true;
        }
        return false;
    }

    public static bool IsBuyed(Car car) {
        // Only the key's presence counts, so any stored value marks the car as bought.
        if (PlayerPrefs.HasKey("Car_" + car.Name)) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Drift veya hız eklentisini satın alır; para yetmezse hiçbir şey değişmez.
    /// </summary>
    public static bool BuyExtra(Car car, ExtraType type) {
        CarPack pack = ManagerBase<CarManager>.Instance.CurrentPack;
        // Any type other than DriftType pays the speed price and gets the speed extra.
        int price = type == ExtraType.DriftType ? pack.ExtraDriftPrice : pack.ExtraSpeedPrice;
        if (UserInterface.Money < price) {
            return false;
        }
        UserInterface.Money = UserInterface.Money - price;
        if (type == ExtraType.DriftType) {
            // Extras stack: each purchase adds the pack's ExtraDrift amount again.
            car.DriftExtra += pack.ExtraDrift;
        } else {
            car.SpeedExtra += pack.ExtraSpeed;
        }
        return true;
    }
}
