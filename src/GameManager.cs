/*
 * Exposes the tuning values of the first pack under Resources/GamePack and moves between scenes.
 * LoadLevel instantiates the pack's loading screen and then requests the scene. NextLevel raises
 * LevelManager's mission index, marks that mission available and loads the scene named after the
 * active level, an underscore and the new index.
 */
using UnityEngine;

// Oyun Yönetimi

public class GameManager : ManagerBase<GameManager> {
    // Game Pack
    [HideInInspector]
    public GamePack GamePack;

    public override void Initialize() {
        base.Initialize();
        GamePack = Resources.LoadAll<GamePack>("GamePack")[0];
        gameObject.name = "GameManager";
    }

    public float AreaDistance {
        get { return GamePack.AreaDistance; }
    }

    public float PointScore {
        get { return GamePack.PointScore; }
    }

    public float EasyLevel {
        get { return GamePack.EasyLevel; }
    }

    public float NormalLevel {
        get { return GamePack.NormalLevel; }
    }

    public float HardLevel {
        get { return GamePack.HardLevel; }
    }

    /// <summary>
    /// Yükleme ekranını gösterir ve sahneyi yükler.
    /// </summary>
    public void LoadLevel(string name) {
        Instantiate(GamePack.Loading);
        Application.LoadLevel(name);
    }

    /// <summary>
    /// Aktif leveldeki bir sonraki görevi açar ve yükler.
    /// </summary>
    public void NextLevel() {
        // The index is raised before it is used, so from mission City_1 this unlocks and loads
        // City_2.
        LevelManager.CurrentInsideIndex++;
        ManagerBase<LevelManager>.Instance.SetAvaible(LevelManager.CurrentInsideIndex);
        LoadLevel(ManagerBase<LevelManager>.Instance.ActiveLevel.Name + "_" + LevelManager.CurrentInsideIndex);
    }
}
