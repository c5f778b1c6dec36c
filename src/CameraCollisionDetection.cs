/*
 * A component whose Start and Update are empty, so it adds no behavior.
 */
using UnityEngine;

public class CameraCollisionDetection : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
