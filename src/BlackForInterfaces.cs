/*
 * Animates the full-screen overlay that covers interface and level changes. Start slides it in
 * with ReadyForLoading as the callback name, and Update then has AssetsLoader swap the interface.
 * AssetsLoader calls back either into LoadingInterfaceComplete, which slides the overlay out and
 * destroys it, or into BeginLoadingLevel, which slides for 1 second and then lets the game start.
 * Both endings deactivate the all-assets blocker.
 */
using System;
using UnityEngine;

public class BlackForInterfaces : MonoBehaviour
{
	private void Start()
	{
		Vector3 vecEnd = new Vector3(2.6f, 0f, -4.2f);
		ProjectReferences.CustomTweenRef.CustomTweenType("MoveTo", base.gameObject, vecEnd.x, vecEnd.y, vecEnd.z, 0.5f, iTween.EaseType.linear.ToString(), false, "ReadyForLoading", 0f, string.Empty);
	}

	private void Update()
	{
		if (this.readyForLoading)
		{
			this.StartLoadingInterface();
			this.readyForLoading = false;
		}
	}

	public void ReadyForLoading()
	{
		if (ProjectReferences.currentLoadedInterface)
		{
			// The loading text is skipped only when leaving the Upgrades or TestDrive interface.
			// These names carry "(Clone)" because interfaces are not renamed after they are
			// instantiated.
			if (ProjectReferences.currentLoadedInterface.name != "Upgrades(Clone)" && ProjectReferences.currentLoadedInterface.name != "TestDrive(Clone)")
			{
				ProjectReferences.LoadingTextRef.SetActive(true);
			}
		}
		else
		{
			ProjectReferences.LoadingTextRef.SetActive(true);
		}
		// The swap runs from Update on a later frame rather than inside this callback.
		this.readyForLoading = true;
	}

	public void StartLoadingInterface()
	{
		UnityEngine.Object.Destroy(GameObject.Find("BlackForGame(Clone)"));
		// The overlay is flipped and moved to x -2.6, so the exit tween to x 2.6 crosses the
		// screen again.
		base.gameObject.transform.localEulerAngles = new Vector3(0f, 180f, 180f);
		base.gameObject.transform.position = new Vector3(-2.6f, 0f, -4.2f);
		ProjectReferences.AssetsloaderReference.BeginLoadinInterfaceProcess();
	}

	public void LoadingInterfaceComplete()
	{
		ProjectReferences.LoadingTextRef.SetActive(false);
		Vector3 vecEnd = new Vector3(2.6f, 0f, -4.2f);
		ProjectReferences.CustomTweenRef.CustomTweenType("MoveTo", base.gameObject, vecEnd.x, vecEnd.y, vecEnd.z, 0.5f, iTween.EaseType.linear.ToString(), false, "DestroyBackForInterfaces", 0f, string.Empty);
	}

	public void DestroyBackForInterfaces()
	{
		ProjectReferences.BlockerManagerReference.DeactivateAllAssetsBlocker();
		UnityEngine.Object.Destroy(base.gameObject);
	}

	internal void BeginLoadingLevel()
	{
		ProjectReferences.LoadingTextRef.SetActive(false);
		Vector3 vecEnd = new Vector3(2.6f, 0f, -4.2f);
		ProjectReferences.CustomTweenRef.CustomTweenType("MoveTo", base.gameObject, vecEnd.x, vecEnd.y, vecEnd.z, 1f, iTween.EaseType.linear.ToString(), false, "StartLoadingLevel", 0f, string.Empty);
	}

	public void StartLoadingLevel()
	{
		ProjectReferences.AssetsloaderReference.BeginLoadingGame();
		ProjectReferences.BlockerManagerReference.DeactivateAllAssetsBlocker();
		UnityEngine.Object.Destroy(base.gameObject);
	}

	private bool readyForLoading;
}
