// Stand-in for the vehicle controls asset's MobileInput: keeps the steer and boost values for the car.
using UnityEngine;

public class MobileInput : MonoBehaviour {
    public float Steer;
    public bool Boost;

    public void SetSteer(float value) {
        Steer = value;
    }

    public void SetBoost(bool value) {
        Boost = value;
    }
}
