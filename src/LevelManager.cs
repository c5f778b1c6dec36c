using UnityEngine;

/// <summary>
/// On each level's "<level>Holder": ends the level or puts a result screen in front of it.
/// </summary>
public class LevelManager : MonoBehaviour
{
	public void ReturnToMenu()
	{
		this.EndLevel();
		ProjectReferences.AssetsloaderReference.LoadNewInterface("Upgrades");
	}

	public void RestartLevel()
	{
		this.EndLevel();
		ProjectReferences.showLoadingScreen = true;
	}

	public void MissionFailed()
	{
		this.StopLevel();
		ProjectReferences.AssetsloaderReference.LoadNewInterface("MissionFailed");
	}

	/// <summary>
	/// Level_30 is the last level.
	/// </summary>
	public void ShowLevelComplete()
	{
		this.StopLevel();
		if (ProjectReferences.currentLoadedLevel == "Level_30")
		{
			ProjectReferences.AssetsloaderReference.LoadNewInterface("GameComplete");
		}
		else
		{
			ProjectReferences.AssetsloaderReference.LoadNewInterface("MissionComplete");
		}
	}

	private void StopLevel()
	{
		ProjectReferences.UIManagerReference.DisableInterface();
		ProjectReferences.ScriptsManagerReference.DeactivateLevelRelatedScripts();
	}

	private void EndLevel()
	{
		this.StopLevel();
		ProjectReferences.AssetsloaderReference.CleanLoadedCar();
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
