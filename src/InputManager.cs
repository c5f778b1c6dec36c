using UnityEngine;

/// <summary>
/// Reads the driving input each frame.
/// </summary>
public class InputManager : MonoBehaviour
{
	private void Update()
	{
		this.throttle = Input.GetAxis("Vertical");
		this.steering = Input.GetAxis("Horizontal");
		this.brake = Input.GetButton("Jump");
		if (this.throttle > 0f)
		{
			this.forwardDirection = true;
		}
		else if (this.throttle < 0f)
		{
			this.forwardDirection = false;
		}
	}

	public float throttle;

	public float steering;

	public bool brake;

	public bool forwardDirection = true;
}
