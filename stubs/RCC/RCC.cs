// Stand-in for Realistic Car Controller (BoneCracker Games): the car controller, its wheel colliders, the camera and
// settings, holding the values the game sets and reads. Car physics is not rebuilt: speed, engineRPM and
// driftingNow are fields the host sets.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
	public enum WheelType { FWD, RWD, AWD, BIASED }

	public RCC_WheelCollider FrontLeftWheelCollider, FrontRightWheelCollider, RearLeftWheelCollider, RearRightWheelCollider;
	public Transform SteeringWheel;
	public Transform speedArrow, rpmArrow;
	public WheelType _wheelTypeChoise = WheelType.RWD;

	public float speed;
	public float engineRPM;
	public float maxEngineRPM = 7000f;
	public bool driftingNow;
	public int currentGear;
	public int direction = 1;
	public bool canControl = true;
	public bool engineRunning = true;
	public bool semiAutomaticGear;
	public bool repairNow;

	public float engineTorque = 2000f;
	public float maxspeed = 220f;
	public float steerHelperLinearVelStrength = 0.1f;
	public float gearShiftingDelay = 0.35f;
	public float turboLevelMultiplier;
	public bool useNOS;
	public bool useTurbo;
	public float NoS = 100f;
	public float NoSConsumption = 30f;
	public float mileMultiplier = 1f;

	public float gasInput, brakeInput, steerInput, handbrakeInput, boostInput;

	public void KillEngine() { engineRunning = false; engineRPM = 0f; }
	public void StartEngine() { engineRunning = true; }
}

public class RCC_WheelCollider : MonoBehaviour
{
	public GameObject caliper;
	public bool caliperLeft;
	// RCC applies the behaviour's friction curves here; the stand-in has no friction to set.
	public void SetProperBehaviourSettings() { }
}

public class RCC_Camera : MonoBehaviour
{
	public enum CameraMode { TPS, FPS, WHEEL, FIXED, CINEMATIC, TOP }

	public CameraMode cameraMode = CameraMode.TPS;
	public GameObject playerCar;
	public float TPSDistance = 6f;
	public float TPSHeight = 2f;
	public float TPSMinimumFOV = 50f;
	public float TPSMaximumFOV = 70f;

	public void SetPlayerCar(GameObject car) { playerCar = car; }
	// Third person leaves any mount in the car and follows it again.
	public void ChangeCamera(CameraMode mode)
	{
		cameraMode = mode;
		if (mode == CameraMode.TPS) transform.SetParent(null);
	}

	// Third person: stays TPSDistance behind the car and looks at it.
	void LateUpdate()
	{
		if (cameraMode != CameraMode.TPS || playerCar == null) return;
		Transform car = playerCar.transform;
		transform.position = car.position - car.forward * TPSDistance + Vector3.up * TPSHeight;
		transform.LookAt(car.position);
	}
}

public class RCC_CameraConfig : MonoBehaviour
{
	public float distance = 6f;
	public float height = 2f;
}

public class RCC_Settings
{
	static RCC_Settings settings;
	public static RCC_Settings instance { get { if (settings == null) settings = new RCC_Settings(); return settings; } }
	public bool useAutomaticGear = true;
}
