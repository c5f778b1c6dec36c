using UnityEngine;

/// <summary>
/// Shared references to the managers and the loaded assets, filled by GameManager.Awake.
/// </summary>
public static class ProjectReferences
{
	public static GameObject MainCameraRef;

	public static GameManager GameManagerReference;

	public static UIManager UIManagerReference;

	public static ScriptsManager ScriptsManagerReference;

	public static SoundManager SoundManagerRef;

	public static AdvertismentManager AdvertismentManagerRef;

	public static BlockerManager BlockerManagerReference;

	public static CustomTween CustomTweenRef;

	public static AssetsLoader AssetsloaderReference;

	public static TimerManager TimerManagerRef;

	public static InputManager InputManagerReference;

	public static GameObject currentLoadedCar;

	public static GameObject currentLoadedInterface;

	public static GameObject LoadingTextRef;

	public static string currentLoadedLevel;

	public static Vector3 initialCameraPoz;

	public static bool playTheGame;

	public static bool showLoadingScreen;

	public static bool backCameraIsActive;
}
