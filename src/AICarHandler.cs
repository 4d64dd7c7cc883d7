using UnityEngine;

public class AICarHandler : MonoBehaviour {

  #region Variables

  //Wheels
  [SerializeField]
  private Wheel[] wheels;

  //Float Variables

  [SerializeField]
  private float maxMotorTorque;        //Max Motor Torque
  [SerializeField]
  private float maxSteerAngle;         //Max Steer Angle
  [SerializeField]
  private float maxBrakeTorque;       //Max Brake Torque
  [SerializeField]
  private float speedControl;         //Speed

  //Vector3's

  private Vector3 wheelPosition;      //Wheel

  //Quaternions

  private Quaternion wheelRotation;   //Wheel

  //Bools
  private bool isBrake;               //isBrake

  #endregion Variables

  #region MonoBehaviour Callbacks

  private void Start () {
  }

  private void FixedUpdate () {

    //Application of Wheel Movement
    for (int i = 0; i < wheels.Length; i++) {

      if (isBrake) {
        // Only wheels flagged brake get brake torque, but every wheel loses motor torque.
        if (wheels[i].brake) {
          wheels[i].wheelCollider.brakeTorque = maxBrakeTorque;
        }

        wheels[i].wheelCollider.motorTorque = 0;
      }

      else {
        // Drive torque goes to wheels flagged motor; speedControl scales maxMotorTorque, e.g.
        // 0.5 × 200 = 100.
        if (wheels[i].motor) {
          wheels[i].wheelCollider.motorTorque = maxMotorTorque * speedControl;
        }


        // Cleared on every wheel, since a WheelCollider keeps the last brake torque it was given.
        wheels[i].wheelCollider.brakeTorque = 0;
      }

      ApplyLocalPositionToVisuals (wheels[i]);
    }
  }
  #endregion

  #region private void Local Functions

  //Local Visual Motion of Wheel
  private void ApplyLocalPositionToVisuals (Wheel wheel) {
    // GetWorldPose returns world space, so world position and rotation are set, every physics
    // step.
    wheel.wheelCollider.GetWorldPose (out wheelPosition, out wheelRotation);
    wheel.wheelTransform.position = wheelPosition;
    wheel.wheelTransform.rotation = wheelRotation;
  }
  #endregion private void Local Functions

}

//class to declare wheels with transform, wheelCollider, Steering Type and Brake Type
[System.Serializable]
public class Wheel {
  public Transform wheelTransform;
  public WheelCollider wheelCollider;
  public bool motor;
  public bool steering;
  public bool brake;
}
