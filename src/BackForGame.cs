/*
 * Runs the transition that ends or restarts play. CustomConstructorBackForGame attaches the object
 * to the camera, slides it across while sounds fade out, and passes the name of the method to call
 * when the slide ends. Those callbacks hand off to the LevelManager on the
 * <currentLoadedLevel>Holder object, except for Level_0, which is torn down here.
 */
using System;
using UnityEngine;

public class BackForGame : MonoBehaviour
{
	public void CustomConstructorBackForGame(string returnFunction)
	{
		base.transform.parent = ProjectReferences.MainCameraRef.transform;
		base.transform.localPosition = new Vector3(-3.5f, 0f, 1.3f);
		base.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
		Vector3 vecEnd = new Vector3(2.63f, 0f, 1.3f);
		// Slides from local x -3.5 to 2.63 over 0.5 seconds with linear easing. returnFunction is
		// the callback name, for example CanRemoveGame.
		ProjectReferences.CustomTweenRef.CustomTweenType("MoveTo", base.gameObject, vecEnd.x, vecEnd.y, vecEnd.z, 0.5f, iTween.EaseType.linear.ToString(), true, returnFunction, 0f, string.Empty);
		ProjectReferences.SoundManagerRef.fadeOutTime = 1f;
		ProjectReferences.SoundManagerRef.StopSoundsWithFade();
		Debug.Log("BACK FOR GAME START");
	}

	public void CanRemoveGame()
	{
		// Level_0 has no LevelManager hand-off. The interface and level scripts are switched off
		// and the car is cleaned, then the TestDrive interface is loaded before the holder is
		// destroyed.
		if (ProjectReferences.currentLoadedLevel != "Level_0")
		{
			GameObject.Find(ProjectReferences.currentLoadedLevel + "Holder").GetComponent<LevelManager>().ReturnToMenu();
		}
		else
		{
			ProjectReferences.UIManagerReference.DisableInterface();
			ProjectReferences.ScriptsManagerReference.DeactivateLevelRelatedScripts();
			ProjectReferences.AssetsloaderReference.CleanLoadedCar();
			ProjectReferences.AssetsloaderReference.LoadNewInterface("TestDrive");
			UnityEngine.Object.Destroy(GameObject.Find(ProjectReferences.currentLoadedLevel + "Holder"));
		}
	}

	public void CanRestartGame()
	{
		Debug.Log("cam restart game");
		if (ProjectReferences.currentLoadedLevel != "Level_0")
		{
			GameObject.Find(ProjectReferences.currentLoadedLevel + "Holder").GetComponent<LevelManager>().RestartLevel();
		}
		else
		{
			ProjectReferences.UIManagerReference.DisableInterface();
			ProjectReferences.ScriptsManagerReference.DeactivateLevelRelatedScripts();
			ProjectReferences.AssetsloaderReference.CleanLoadedCar();
			UnityEngine.Object.Destroy(GameObject.Find(ProjectReferences.currentLoadedLevel + "Holder"));
			// Instead of loading an interface, this sets showLoadingScreen for other code to act
			// on.
			ProjectReferences.showLoadingScreen = true;
		}
	}

	public void MissionFailed()
	{
		Debug.Log("mission failed");
		GameObject.Find(ProjectReferences.currentLoadedLevel + "Holder").GetComponent<LevelManager>().MissionFailed();
	}

	public void ShowLevelComplete()
	{
		Debug.Log("mission complete");
		GameObject.Find(ProjectReferences.currentLoadedLevel + "Holder").GetComponent<LevelManager>().ShowLevelComplete();
	}
}
