// Stand-in for the car-controller asset's controller: only the three control flags that handleScript
// sets. Nothing drives.
public class RCCCarControllerV2 : UnityEngine.MonoBehaviour
{
	public bool steeringWheelControl, useAccelerometerForSteer, mobileController;
}
