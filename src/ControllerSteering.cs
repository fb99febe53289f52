/*
 * Each physics step, copies the clamped value of the SteeringWheel on this object into the
 * MobileInput component on the assigned MobileInput GameObject.
 */
using UnityEngine;

public class ControllerSteering : MonoBehaviour {

    public GameObject MobileInput;
    SteeringWheel SteeringControl;
    MobileInput MobileInputSet;
    // Use this for initialization
    void Start() {
        // Both lookups run once in Start, so both components must already exist by then.
        SteeringControl = GetComponent<SteeringWheel>();
        MobileInputSet = this.MobileInput.GetComponent<MobileInput>();
    }

    void FixedUpdate() {
        MobileInputSet.SetSteer(SteeringControl.GetClampedValue);
    }
}
