using UnityEngine;

/// <summary>
/// The player's vehicle: drives its front wheels from InputManager and sets up the chase camera.
/// </summary>
public class Car : MonoBehaviour
{
	public void SetProperties(float maxPower, float brakePower, float maxWheelRotation, float centerOfMassAdjustment)
	{
		this.maxPower = maxPower;
		this.brakePower = brakePower;
		this.maxWheelRotation = maxWheelRotation;
		Vector3 centerOfMass = base.rigidbody.centerOfMass;
		centerOfMass.y = centerOfMassAdjustment;
		base.rigidbody.centerOfMass = centerOfMass;
	}

	public void SetCameraProperties(float distance, float height, float damping, float reverseDistance, float reverseHeight)
	{
		CameraManager cameraManager = ProjectReferences.MainCameraRef.GetComponent<CameraManager>();
		cameraManager.distance = distance;
		cameraManager.height = height;
		cameraManager.damping = damping;
		cameraManager.reverseDistance = reverseDistance;
		cameraManager.reverseHeight = reverseHeight;
		cameraManager.target = base.transform;
		cameraManager.watchPointForward = GameObject.Find("FrontCameraPoint").transform;
		cameraManager.rayCastOrigin = base.transform;
	}

	/// <summary>
	/// While paused the car only brakes.
	/// </summary>
	public virtual void Update()
	{
		InputManager inputManagerReference = ProjectReferences.InputManagerReference;
		float throttle = 0f;
		float steering = 0f;
		this.isBraking = true;
		if (!TimeManager.isPause)
		{
			throttle = inputManagerReference.throttle;
			steering = inputManagerReference.steering;
			this.isBraking = inputManagerReference.brake;
		}
		this.frontLeft.motorTorque = throttle * this.maxPower;
		this.frontRight.motorTorque = throttle * this.maxPower;
		this.frontLeft.brakeTorque = (this.isBraking ? this.brakePower : 0f);
		this.frontRight.brakeTorque = (this.isBraking ? this.brakePower : 0f);
		this.frontLeft.steerAngle = steering * this.maxWheelRotation;
		this.frontRight.steerAngle = steering * this.maxWheelRotation;
	}

	/// <summary>
	/// Called by CameraManager once the camera is back on the car after a parking.
	/// </summary>
	public void ParkingComplete()
	{
		GameObject blackForGame = UnityEngine.Object.Instantiate(Resources.Load("Loading/BlackForGame")) as GameObject;
		if (ProjectReferences.currentLoadedLevel == "Level_0")
		{
			blackForGame.GetComponent<BackForGame>().CustomConstructorBackForGame("CanRemoveGame");
		}
		else
		{
			blackForGame.GetComponent<BackForGame>().CustomConstructorBackForGame("ShowLevelComplete");
		}
	}

	public WheelCollider frontLeft;

	public WheelCollider frontRight;

	public bool isBraking;

	private float maxPower;

	private float brakePower;

	private float maxWheelRotation;
}
