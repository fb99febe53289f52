using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// DriftType OR SpeedType ; Dırft and Speed is Extra values now .
/// </summary>
public enum ExtraType { DriftType, SpeedType }


/// <summary>
/// Car data asset: the car list plus the prices and amounts of the drift and speed extras and the
/// nitro time.
/// </summary>
[Serializable]
public class CarPack : ScriptableObject
{

    public List<Car> Cars = new List<Car>();
    public int ExtraDriftPrice;
    public int ExtraSpeedPrice;
    public float ExtraDrift;//artan.
    public float ExtraSpeed;//artan
    public int NitroTimeSpan;//time.
    
}
