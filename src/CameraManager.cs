/*
 * A chase camera that survives scene loads and follows target in FixedUpdate. The desired position
 * is a target-local offset rotated about the target, with separate values for the back camera and
 * extra distance while the front-left wheel's rpm is positive. The look direction switches among
 * the car's forward watch point, a temporary object set by ChangeCameraTarget, and a blend back
 * that ends by calling the car's ParkingComplete. A final raycast pulls the camera in front of
 * obstacles.
 */
using System;
using UnityEngine;

public class CameraManager : MonoBehaviour
{
	private void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		this.adjustCamera = true;
	}

	private void FixedUpdate()
	{
		if (this.adjustCamera)
		{
			if (ProjectReferences.backCameraIsActive)
			{
				this.wantedPosition = this.target.TransformPoint(0f, this.reverseHeight, this.reverseDistance);
				this.wantedPosition = this.RotateAroundPoint(this.wantedPosition, this.target.position, Quaternion.Euler(this.rotationReverse));
			}
			else
			{
				this.wantedPosition = this.target.TransformPoint(0f, this.height, this.distance);
				this.wantedPosition = this.RotateAroundPoint(this.wantedPosition, this.target.position, Quaternion.Euler(this.rotation));
			}
			if (!this.lookAtObject)
			{
				if (this.target.GetComponent<Car>().frontLeft.rpm <= 0f)
				{
					// Lerping by deltaTime*damping covers a fraction of the remaining gap each
					// step, so the camera eases toward the spot instead of snapping to it.
					base.transform.position = Vector3.Lerp(base.transform.position, this.wantedPosition, Time.deltaTime * this.damping);
				}
				else
				{
					if (ProjectReferences.backCameraIsActive)
					{
						// Positive rpm stretches the distance by rpm/100, so 300 rpm adds 3 units
						// along the target's local z.
						this.wantedPosition = this.target.TransformPoint(0f, this.reverseHeight, this.reverseDistance + this.target.GetComponent<Car>().frontLeft.rpm / 100f);
						this.wantedPosition = this.RotateAroundPoint(this.wantedPosition, this.target.position, Quaternion.Euler(this.rotationReverse));
					}
					else
					{
						this.wantedPosition = this.target.TransformPoint(0f, this.height, this.distance + this.target.GetComponent<Car>().frontLeft.rpm / 100f);
						this.wantedPosition = this.RotateAroundPoint(this.wantedPosition, this.target.position, Quaternion.Euler(this.rotation));
					}
					base.transform.position = Vector3.Lerp(base.transform.position, this.wantedPosition, Time.deltaTime * this.damping);
				}
			}
		}
		if (this.lookAtObject)
		{
			this.generalWatchPoint = Vector3.Lerp(this.generalWatchPoint, this.watchPointForward.position, 1f * Time.deltaTime);
			base.transform.LookAt(this.generalWatchPoint, this.target.up);
		}
		else if (this.returnToCar)
		{
			if (this.makeTween)
			{
				iTween.LookTo(base.gameObject, this.watchPointForward.position, 3f);
				this.makeTween = false;
				base.InvokeRepeating("FinishTween", 4f, 4f);
			}
			// Covers 10% of the remaining gap each step. Once within 0.1 units, the blend is done.
			this.generalWatchPoint = Vector3.Lerp(this.generalWatchPoint, this.watchPointForward.position, 0.1f);
			this.distanceAfter = Vector3.Distance(this.generalWatchPoint, this.watchPointForward.position);
			if (this.distanceAfter > 0.1f)
			{
				base.transform.LookAt(this.generalWatchPoint, this.target.up);
			}
			else
			{
				// Car_4 to Car_6 keep their Car component on a child named Truck. These names
				// match because LoadNewCar renames the instances it creates.
				if (ProjectReferences.currentLoadedCar.name == "Car_4" || ProjectReferences.currentLoadedCar.name == "Car_5" || ProjectReferences.currentLoadedCar.name == "Car_6")
				{
					ProjectReferences.currentLoadedCar.transform.FindChild("Truck").GetComponent<Car>().ParkingComplete();
				}
				else
				{
					ProjectReferences.currentLoadedCar.GetComponent<Car>().ParkingComplete();
				}
				this.returnToCar = false;
				base.transform.LookAt(this.watchPointForward, this.target.up);
			}
		}
		else
		{
			base.transform.LookAt(this.watchPointForward, this.target.up);
		}
		Ray ray = new Ray(this.rayCastOrigin.position, base.transform.position - this.rayCastOrigin.position);
		float rayLength = Vector3.Distance(this.rayCastOrigin.position, base.transform.position);
		RaycastHit raycastHit;
		// Mask 512 tests only layer 9. A hit on anything but CarBody between rayCastOrigin and the
		// camera moves the camera to the hit point.
		if (Physics.Raycast(ray, out raycastHit, rayLength, 512))
		{
			Debug.DrawLine(ray.origin, raycastHit.point, Color.red);
			if (raycastHit.collider.name != "CarBody")
			{
				base.transform.position = raycastHit.point;
			}
		}
		else
		{
			Debug.DrawRay(ray.origin, ray.direction * rayLength, Color.blue);
		}
	}

	/// <summary>
	/// Rotates point about pivot. For example, (0,0,-5) around the origin by Euler (0,90,0) becomes
	/// (-5,0,0).
	/// </summary>
	private Vector3 RotateAroundPoint(Vector3 point, Vector3 pivot, Quaternion angle)
	{
		Vector3 offset = point - pivot;
		offset = angle * offset;
		offset += pivot;
		return offset;
	}

	public void ChangeCameraTarget(Transform newTarget)
	{
		this.lookAtObject = true;
		this.oldTarget = this.watchPointForward;
		// Seeding from the old watch point makes the look blend start where the camera was already
		// looking.
		this.generalWatchPoint = this.oldTarget.position;
		this.watchPointForward = newTarget;
	}

	public void ReturnToOriginalTarget()
	{
		this.returnToCar = true;
		this.lookAtObject = false;
		this.watchPointForward = GameObject.Find("FrontCameraPoint").transform;
	}

	public Transform target;

	public float distance;

	public float reverseDistance;

	public float height;

	public float reverseHeight;

	public float damping;

	public Transform watchPointForward;

	public Transform rayCastOrigin;

	public Vector3 rotation;

	public Vector3 rotationReverse;

	private bool adjustCamera;

	private Vector3 wantedPosition;

	private Vector3 generalWatchPoint;

	private float step;

	private bool setCamera;

	private Transform oldTarget;

	private bool lookAtObject;

	private bool returnToCar;

	private float distanceAfter;

	private bool makeTween;
}
