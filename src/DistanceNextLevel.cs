/*
 * Marks its object as the level's finish. It tags itself Target so ControllerControl can find it,
 * then waits until the Car-tagged object comes within GameManager.AreaDistance and reports
 * StarSize to LevelManager.NextLevel.
 */
using UnityEngine;

public class DistanceNextLevel : MonoBehaviour {


    [HideInInspector]
    public int StarSize = 3;

    Transform CarTransform;
    GameObject targ;

    bool loaded;

    void Awake() {
        gameObject.tag = "Target";
    }

    void Update() {
        if(targ == null) {
            targ = GameObject.FindWithTag("Car");
        } else {
            CarTransform = targ.transform;
            // loaded limits the report to one. StarSize 0, meaning every star has drained, blocks
            // finishing.
            if (Vector3.Distance(CarTransform.position, transform.position) < ManagerBase<GameManager>.Instance.AreaDistance && !loaded && StarSize != 0) {
                loaded = true;
                 ManagerBase<LevelManager>.Instance.NextLevel(StarSize);
            }
        }
    }

    
}
