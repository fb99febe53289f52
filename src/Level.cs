using UnityEngine;

[System.Serializable]
public class Level  {
    public string Name;

    public string SceneName;

    public int Price;

    /// <summary>
    /// PerPriceMoney is not read anywhere in these files.
    /// </summary>
    public int PerPriceMoney;

    public int MissionCount;


   public Sprite Image;
}
