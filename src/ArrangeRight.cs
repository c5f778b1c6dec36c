/*
 * Places the object at the top-right screen corner, 5.5 units in front of the camera.
 */
using UnityEngine;

public class ArrangeRight : MonoBehaviour
{
	private void Start()
	{
		Vector3 position = ProjectReferences.MainCameraRef.camera.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 5.5f));
		base.gameObject.transform.position = position;
	}
}
