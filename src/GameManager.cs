using UnityEngine;

/// <summary>
/// The start: kept across scene loads, it fills ProjectReferences, opens the first screen and takes
/// the flags that start a level or reopen the loading screen.
/// </summary>
public class GameManager : MonoBehaviour
{
	private void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		ProjectReferences.GameManagerReference = this;
		ProjectReferences.AssetsloaderReference = base.GetComponent<AssetsLoader>();
		ProjectReferences.UIManagerReference = base.GetComponent<UIManager>();
		ProjectReferences.ScriptsManagerReference = base.GetComponent<ScriptsManager>();
		ProjectReferences.SoundManagerRef = base.GetComponent<SoundManager>();
		ProjectReferences.AdvertismentManagerRef = base.GetComponent<AdvertismentManager>();
		ProjectReferences.BlockerManagerReference = base.GetComponent<BlockerManager>();
		ProjectReferences.CustomTweenRef = base.GetComponent<CustomTween>();
		ProjectReferences.TimerManagerRef = base.GetComponent<TimerManager>();
		ProjectReferences.InputManagerReference = base.GetComponent<InputManager>();
		ProjectReferences.MainCameraRef = GameObject.Find("Main Camera");
		ProjectReferences.initialCameraPoz = ProjectReferences.MainCameraRef.transform.position;
		ProjectReferences.LoadingTextRef = GameObject.Find("LoadingText");
		ProjectReferences.LoadingTextRef.SetActive(false);
	}

	private void Start()
	{
		ProjectReferences.AssetsloaderReference.LoadNewInterface("Upgrades");
	}

	private void Update()
	{
		if (ProjectReferences.playTheGame)
		{
			ProjectReferences.playTheGame = false;
			ProjectReferences.AssetsloaderReference.LoadNewLevel();
		}
		if (ProjectReferences.showLoadingScreen)
		{
			ProjectReferences.showLoadingScreen = false;
			ProjectReferences.AssetsloaderReference.LoadNewInterface("LoadingScreen");
		}
	}

	public string carToLoad = "Car_1";

	public string levelToLoad = "Level_1";
}
