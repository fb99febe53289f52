// Stand-in for the on-screen steering wheel asset: the angle it is turned to, and that angle over the
// wheel's maximum, clamped to -1..1.
using UnityEngine;

public class SteeringWheel : MonoBehaviour {
    public float MaximumSteeringAngle = 200f;
    public float Angle;

    public float GetClampedValue {
        get { return System.Math.Clamp(Angle / MaximumSteeringAngle, -1f, 1f); }
    }
}
