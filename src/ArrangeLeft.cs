/*
 * Places the object at the top-left screen corner, 5.5 units in front of the camera.
 */
using UnityEngine;

public class ArrangeLeft : MonoBehaviour
{
	private void Start()
	{
		Vector3 position = ProjectReferences.MainCameraRef.camera.ScreenToWorldPoint(new Vector3(0f, Screen.height, 5.5f));
		base.gameObject.transform.position = position;
	}
}
