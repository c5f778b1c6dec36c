/*
 * A Car variant that passes its inspector values to the base car and camera setup and swaps stop
 * light textures each frame. Update runs the base logic first. ShowBrakeLights then picks
 * STOP_Brake, STOP_Back or STOP_Off for every child of the StopLights object, based on isBraking
 * and the input direction.
 */
using UnityEngine;

public class Camioneta : Car
{
	private void Start()
	{
		this.stopLightsRef = GameObject.Find("StopLights");
		this.SetProperties(this._maxPower, this._brakepower, this._maxWheelRotation, this._centerOfMassAdjustment);
		this.SetCameraProperties(this._distance, this._height, this._damping, this._reverseDistance, this._reverseHeight);
	}

	public override void Update()
	{
		base.Update();
		this.ShowBrakeLights(this.isBraking);
	}

	private void ShowBrakeLights(bool isBraking)
	{
		// Any exception, for example when no StopLights object was found, is swallowed and ends
		// the update for this frame.
		try
		{
			// The two flags mean textures load only when the state changes. When braking ends,
			// STOP_Back is restored if reversing is on, otherwise STOP_Off.
			if (isBraking && !this.brakeLightsOn)
			{
				for (int i = 0; i < this.stopLightsRef.transform.childCount; i++)
				{
					this.stopLightsRef.transform.GetChild(i).renderer.material.mainTexture = (Resources.Load("StopLights/STOP_Brake") as Texture2D);
					this.brakeLightsOn = true;
				}
			}
			if (!isBraking && this.brakeLightsOn)
			{
				for (int j = 0; j < this.stopLightsRef.transform.childCount; j++)
				{
					if (this.reversLightsOn)
					{
						this.stopLightsRef.transform.GetChild(j).renderer.material.mainTexture = (Resources.Load("StopLights/STOP_Back") as Texture2D);
					}
					else
					{
						this.stopLightsRef.transform.GetChild(j).renderer.material.mainTexture = (Resources.Load("StopLights/STOP_Off") as Texture2D);
					}
					this.brakeLightsOn = false;
				}
			}
			// This block runs after the brake block, so on a frame where reversing starts,
			// STOP_Back replaces STOP_Brake.
			if (!ProjectReferences.InputManagerReference.forwardDirection && !this.reversLightsOn)
			{
				for (int k = 0; k < this.stopLightsRef.transform.childCount; k++)
				{
					this.stopLightsRef.transform.GetChild(k).renderer.material.mainTexture = (Resources.Load("StopLights/STOP_Back") as Texture2D);
					this.reversLightsOn = true;
				}
			}
			else if (ProjectReferences.InputManagerReference.forwardDirection && this.reversLightsOn)
			{
				for (int l = 0; l < this.stopLightsRef.transform.childCount; l++)
				{
					this.stopLightsRef.transform.GetChild(l).renderer.material.mainTexture = (Resources.Load("StopLights/STOP_Off") as Texture2D);
					this.reversLightsOn = false;
				}
			}
		}
		catch
		{
		}
	}

	public float _maxPower;

	public float _brakepower;

	public float _maxWheelRotation;

	public float _centerOfMassAdjustment;

	public float _distance;

	public float _reverseDistance;

	public float _height;

	public float _reverseHeight;

	public float _damping;

	private bool brakeLightsOn;

	private bool reversLightsOn;

	private GameObject stopLightsRef;
}
