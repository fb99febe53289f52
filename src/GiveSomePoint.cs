/*
 * A collectible point. It tags itself Point and finds the Car-tagged object; once the car comes
 * within GameManager.AreaDistance, it destroys itself and adds GameManager.PointScore to the saved
 * money.
 */
using UnityEngine;

public class GiveSomePoint : MonoBehaviour {

    Transform CarTransform;
    public GameObject targ;
    bool loaded;

    void Awake() {
        gameObject.tag = "Point";
    }

    void Start() {
       
    }


    void Update() {
        if (targ == null) {
            targ = GameObject.FindWithTag("Car");
        } else {
            CarTransform = targ.transform;

            // Destroy takes effect only at the end of the frame, so the money line after it still
            // runs. loaded prevents a second award before the object is gone.
            if(Vector3.Distance(CarTransform.position, transform.position) < ManagerBase<GameManager>.Instance.AreaDistance && loaded == false) {
                loaded = true;
                Destroy(gameObject);
                UserInterface.Money += ManagerBase<GameManager>.Instance.PointScore;
            }
        }
    }
}
