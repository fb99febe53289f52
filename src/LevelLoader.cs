/*
 * Loads the scene named in LevelName through GameManager.LoadLevel when Load is called.
 */
using UnityEngine;

public class LevelLoader : MonoBehaviour {
    public string LevelName;
    public void Load()
    {
        ManagerBase<GameManager>.Instance.LoadLevel(LevelName);
    }
}
