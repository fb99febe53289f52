using UnityEngine;

[System.Serializable]
public class Level  {
    public string Name;

    public string SceneName;

    public int Price;

    /// <summary>
    /// PerPriceMoney is not read by any script.
    /// </summary>
    public int PerPriceMoney;

    public int MissionCount;


   public Sprite Image;
}
