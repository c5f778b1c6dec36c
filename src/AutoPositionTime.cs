/*
 * Each frame, keeps a GUIText over the screen position of the TimePoz object and shows
 * TimerManagerRef's formatted time.
 */
using UnityEngine;

public class AutoPositionTime : MonoBehaviour
{
	private void Start()
	{
		// Font size scales from 22 at a screen height of 480. At 1080, integer math gives
		// 22*1080/480 = 49.
		this.guiTextRef.fontSize = 22 * Screen.height / 480;
		this.timePozRef = GameObject.Find("TimePoz");
	}

	private void Update()
	{
		this.screenPoint = ProjectReferences.MainCameraRef.camera.WorldToScreenPoint(this.timePozRef.transform.position);
		this.guiTextRef.pixelOffset = this.screenPoint;
		this.guiTextRef.text = ProjectReferences.TimerManagerRef.GetFormatedTime();
	}

	public GUIText guiTextRef;

	private Vector3 screenPoint;

	private GameObject timePozRef;
}
