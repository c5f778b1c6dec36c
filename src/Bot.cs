/*
 * Drives an AI car with two front WheelColliders along waypoints that are children of waypoints
 * and are named Waypoint_0, Waypoint_1 and so on. Each frame, unless paused, it casts a ray toward
 * rayDestination1 and brakes on hitting CarBody or Trailer; otherwise it accelerates and steers
 * toward the current waypoint. Police bots wait for StartBot, which also plays their effect sound.
 */
using UnityEngine;

public class Bot : MonoBehaviour
{
	private void Start()
	{
		this.currentWaypoint = 0;
		this.totalWaypoints = this.waypoints.childCount;
		this.SelectNextWaypoint();
		this.target2d = new Vector2(this.target.x, this.target.z);
		if (this.isPolice)
		{
			this.startBot = false;
		}
		else
		{
			this.startBot = true;
		}
	}

	private void SelectNextWaypoint()
	{
		// Children are matched by name, not by order. If none is named for currentWaypoint, the
		// old target stays.
		for (int i = 0; i < this.waypoints.childCount; i++)
		{
			if (this.waypoints.GetChild(i).name == "Waypoint_" + this.currentWaypoint)
			{
				this.target = this.waypoints.GetChild(i).transform.position;
				this.target2d = new Vector2(this.target.x, this.target.z);
				break;
			}
		}
	}

	private void Update()
	{
		if (!TimeManager.isPause)
		{
			if (this.startBot)
			{
				Ray ray = new Ray(base.transform.position, this.rayDestination1.position - base.transform.position);
				float rayLength = Vector3.Distance(this.rayDestination1.position, base.transform.position);
				RaycastHit raycastHit;
				// Layer mask 1 tests only the Default layer.
				if (Physics.Raycast(ray, out raycastHit, rayLength, 1))
				{
					if (raycastHit.collider.name == "CarBody" || raycastHit.collider.name == "Trailer")
					{
						this.Brake();
						Debug.DrawLine(ray.origin, raycastHit.point, Color.red);
					}
					else
					{
						Debug.DrawRay(ray.origin, ray.direction * rayLength, Color.yellow);
						this.Accelerate();
						this.FollowPath();
					}
				}
				else
				{
					Debug.DrawRay(ray.origin, ray.direction * rayLength, Color.blue);
					this.Accelerate();
					this.FollowPath();
				}
			}
		}
		else
		{
			this.Brake();
		}
	}

	private void FollowPath()
	{
		Vector2 position2d = new Vector2(base.transform.position.x, base.transform.position.z);
		// Distance is measured on the XZ plane. Within 3 units the index advances and wraps, so
		// with 5 waypoints Waypoint_4 is followed by Waypoint_0.
		if (Vector2.Distance(this.target2d, position2d) < 3f)
		{
			this.currentWaypoint++;
			if (this.currentWaypoint >= this.totalWaypoints)
			{
				this.currentWaypoint = 0;
			}
			this.SelectNextWaypoint();
		}
		this.turnHelper.LookAt(this.target);
		// Steering happens only when maxPower is negative. The helper's yaw minus 180 is the steer
		// angle, so a yaw of 200 gives 20 degrees before clamping.
		if (this.maxPower < 0f)
		{
			this.TurnTruckOnMobile(this.turnHelper.localEulerAngles.y - 180f);
		}
	}

	private void Brake()
	{
		this.frontLeft.brakeTorque = 20f;
		this.frontRight.brakeTorque = 20f;
	}

	private void Accelerate()
	{
		this.frontLeft.brakeTorque = 0f;
		this.frontRight.brakeTorque = 0f;
		// Torque is applied while the wheel rpm stays above -maxRPM. With maxRPM 500, it cuts out
		// once rpm reaches -500.
		if (this.frontLeft.rpm > -this.maxRPM)
		{
			this.frontLeft.motorTorque = this.maxPower;
			this.frontRight.motorTorque = this.maxPower;
		}
		else
		{
			this.frontLeft.motorTorque = 0f;
			this.frontRight.motorTorque = 0f;
		}
	}

	private void TurnTruckOnMobile(float rotationPercent)
	{
		// The angle is clamped to plus or minus maxDrivingWheelRotation; with a limit of 30, an
		// input of 45 becomes 30.
		if (rotationPercent > this.maxDrivingWheelRotation)
		{
			rotationPercent = this.maxDrivingWheelRotation;
		}
		if (rotationPercent < -this.maxDrivingWheelRotation)
		{
			rotationPercent = -this.maxDrivingWheelRotation;
		}
		float steerAngle = Mathf.Lerp(this.frontLeft.steerAngle, rotationPercent, this.turnSpeed * Time.deltaTime);
		steerAngle = rotationPercent;
		this.frontLeft.steerAngle = steerAngle;
		this.frontRight.steerAngle = steerAngle;
	}

	public void StartBot()
	{
		ProjectReferences.SoundManagerRef.AddFxSound("Politie01", 1f, true);
		this.startBot = true;
	}

	private void OnDestroy()
	{
		ProjectReferences.SoundManagerRef.stopFxSounds();
	}

	public bool isPolice;

	public WheelCollider frontLeft;

	public WheelCollider frontRight;

	public float maxPower;

	public float maxRPM;

	public float centerOfMassAdjustment;

	private Vector3 target;

	private Vector2 target2d;

	public float maxDrivingWheelRotation;

	public float turnSpeed = 1f;

	public Transform waypoints;

	public Transform turnHelper;

	public Transform rayDestination1;

	private int currentWaypoint;

	private int totalWaypoints;

	private bool startBot;
}
