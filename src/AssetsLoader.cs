/*
 * Drives scene, car and interface loading through shared ProjectReferences state. An interface
 * change starts in LoadNewInterface, which stores the name and spawns the BlackForInterfaces
 * overlay. That overlay later calls BeginLoadinInterfaceProcess, which either installs the new
 * interface through InterfaceLoadingComplete or, for LoadingScreen, hands off to level loading.
 * Once notLoadingInterface is set, OnLevelWasLoaded raises levelWasLoaded, and the next Update
 * runs StartLoadingLevelAssets once to place the car, camera, dialogue and instructions. The Clean
 * methods destroy the current car or interface and release assets that are no longer referenced.
 */
using System;
using System.Collections;
using UnityEngine;

public class AssetsLoader : MonoBehaviour
{
	private void Start()
	{
		this.levelWasLoaded = false;
	}

	private void Update()
	{
		if (this.levelWasLoaded)
		{
			this.StartLoadingLevelAssets();
			this.levelWasLoaded = false;
		}
	}

	private void StartLoadingLevelAssets()
	{
		// The scene must contain an active object named CarPosition. Its position and rotation
		// become the car's spawn pose, and the camera is placed 40 units above it.
		Transform carPosition = GameObject.Find("CarPosition").transform;
		this.LoadNewCar(ProjectReferences.GameManagerReference.carToLoad, carPosition.position, carPosition.rotation.eulerAngles);
		ProjectReferences.MainCameraRef.transform.position = new Vector3(carPosition.position.x, carPosition.position.y + 40f, carPosition.position.z);
		ProjectReferences.UIManagerReference.EnableInterface();
		ProjectReferences.UIManagerReference.HideInterface();
		int levelNumber;
		// The level number is the text after the first underscore, e.g. "Level_12" gives 12. If
		// parsing fails, levelNumber is 0, which selects the test-drive text.
		int.TryParse(ProjectReferences.GameManagerReference.levelToLoad.Substring(ProjectReferences.GameManagerReference.levelToLoad.IndexOf("_") + 1), out levelNumber);
		string interfaceType;
		// Levels up to 10, including 0, use boss_1, 11 to 20 use boss_2, and higher ones use
		// boss_3. For example, Level_15 gives 15 and boss_2.
		if (levelNumber <= 10)
		{
			interfaceType = "boss_1";
		}
		else if (levelNumber <= 20)
		{
			interfaceType = "boss_2";
		}
		else
		{
			interfaceType = "boss_3";
		}
		// beginText is indexed by the level number, and the text before its first underscore is
		// cut off, so level 1 shows the line starting with "First job".
		ProjectReferences.UIManagerReference.EnableDialogue(this.beginText[levelNumber].Substring(this.beginText[levelNumber].IndexOf("_") + 1), interfaceType);
		// Instructions are shown only for level 1.
		if (levelNumber != 1)
		{
			ProjectReferences.UIManagerReference.DisableInstrutions();
		}
		else
		{
			ProjectReferences.UIManagerReference.EnableInstrutions();
		}
		ProjectReferences.ScriptsManagerReference.ActivateLevelRelatedScripts();
	}

	/// <summary>
	/// Instantiates the prefab at Resources path Cars/&lt;carName&gt;, then places and names it and
	/// records it as ProjectReferences.currentLoadedCar. Renaming to carName drops the "(Clone)"
	/// suffix that Unity adds, so other code can compare names such as Car_4 directly. The returned
	/// value is that name.
	/// </summary>
	public string LoadNewCar(string carName, Vector3 position, Vector3 rotation)
	{
		GameObject car = null;
		try
		{
			car = (UnityEngine.Object.Instantiate(Resources.Load("Cars/" + carName)) as GameObject);
		}
		catch
		{
			Debug.Log("##ERROR##");
			Debug.Log("Could not load car: " + carName);
		}
		// If the load failed, car is still null at this point and the next line throws.
		car.transform.position = position;
		car.transform.localEulerAngles = rotation;
		car.name = carName;
		Debug.Log("CAR LOADED " + car);
		ProjectReferences.currentLoadedCar = car;
		return car.name;
	}

	/// <summary>
	/// Follows the same pattern as LoadNewCar for a prefab under Levels/, renamed to levelName. The
	/// result is not stored in any field.
	/// </summary>
	public string LoadLevelGraphics(string levelName)
	{
		GameObject level = null;
		try
		{
			Debug.Log("Current loaded level:" + Application.loadedLevelName);
			level = (UnityEngine.Object.Instantiate(Resources.Load("Levels/" + levelName)) as GameObject);
		}
		catch
		{
			Debug.Log("##ERROR##");
			Debug.Log("Could not load level: " + levelName);
		}
		level.name = levelName;
		return level.name;
	}

	/// <summary>
	/// Starts the in-game loop with a 5 second fade-in, then requests the scene named by
	/// GameManagerReference.levelToLoad. It records that name in currentLoadedLevel, which
	/// BackForGame uses to find the &lt;level&gt;Holder object.
	/// </summary>
	public void LoadNewLevel()
	{
		ProjectReferences.SoundManagerRef.fadeInTime = 5f;
		ProjectReferences.SoundManagerRef.AddLoopSound("AmericanTruckInGame", true, 0.5f, true);
		Application.LoadLevel(ProjectReferences.GameManagerReference.levelToLoad);
		ProjectReferences.currentLoadedLevel = ProjectReferences.GameManagerReference.levelToLoad;
	}

	/// <summary>
	/// First half of an interface change: it activates the all-assets blocker, resets the camera,
	/// spawns the BlackForInterfaces overlay and stores the name. BeginLoadinInterfaceProcess reads
	/// localInterfaceName later, so this must run before the overlay calls back.
	/// </summary>
	public void LoadNewInterface(string interfaceName)
	{
		ProjectReferences.AdvertismentManagerRef.CloseBannerAds();
		ProjectReferences.BlockerManagerReference.ActivateAllAssetsBlocker();
		ProjectReferences.MainCameraRef.transform.position = ProjectReferences.initialCameraPoz;
		ProjectReferences.MainCameraRef.transform.rotation = Quaternion.identity;
		UnityEngine.Object.Instantiate(Resources.Load("Loading/BlackForInterfaces"));
		this.localInterfaceName = interfaceName;
	}

	/// <summary>
	/// Called by the overlay once it covers the screen. A normal interface is finished at once.
	/// LoadingScreen instead becomes the current interface and sets notLoadingInterface, so the
	/// next scene load is treated as a level, and then asks the overlay to start the level
	/// transition.
	/// </summary>
	public void BeginLoadinInterfaceProcess()
	{
		Debug.Log("begin loading interface");
		this.currentLoadingInterface = (UnityEngine.Object.Instantiate(Resources.Load("Interfaces/" + this.localInterfaceName)) as GameObject);
		if (this.localInterfaceName != "LoadingScreen")
		{
			this.InterfaceLoadingComplete();
		}
		else
		{
			UnityEngine.Object.Destroy(ProjectReferences.currentLoadedInterface);
			ProjectReferences.currentLoadedInterface = this.currentLoadingInterface;
			this.notLoadingInterface = true;
			Debug.Log("loading in progress");
			GameObject.Find("BlackForInterfaces(Clone)").GetComponent<BlackForInterfaces>().BeginLoadingLevel();
		}
	}

	public void BeginLoadingGame()
	{
		ProjectReferences.playTheGame = true;
	}

	/// <summary>
	/// Starts the menu loop with a 2 second fade-in only when a loop source exists and has no clip,
	/// so music that is already playing is left alone. The old interface is then destroyed and the
	/// new one takes its place.
	/// </summary>
	public void InterfaceLoadingComplete()
	{
		if (ProjectReferences.SoundManagerRef.loopAudioSource)
		{
			Debug.Log(1);
			if (!ProjectReferences.SoundManagerRef.loopAudioSource.clip)
			{
				ProjectReferences.SoundManagerRef.fadeInTime = 2f;
				ProjectReferences.SoundManagerRef.AddLoopSound("AmericanTruck", true, 0.5f, true);
			}
		}
		Debug.Log("Loading interface complete" + this.currentLoadingInterface);
		UnityEngine.Object.Destroy(ProjectReferences.currentLoadedInterface);
		ProjectReferences.currentLoadedInterface = this.currentLoadingInterface;
		// Unused assets are released except after result screens whose names contain
		// MissionFailed, MissionComplete or GameComplete.
		if (this.currentLoadingInterface.name.Contains("MissionFailed") || this.currentLoadingInterface.name.Contains("MissionComplete") || this.currentLoadingInterface.name.Contains("GameComplete"))
		{
		}
		else
		{
			Debug.Log("unload assets!!!!!!!!!!!!!!!!!!!!!!!!!!");
			Resources.UnloadUnusedAssets();
		}
		// The overlay must still exist under its default clone name. It tweens itself out and
		// removes the blocker.
		GameObject.Find("BlackForInterfaces(Clone)").GetComponent<BlackForInterfaces>().LoadingInterfaceComplete();
	}

	/// <summary>
	/// A scene load counts as a level load only after notLoadingInterface was set. The flag it
	/// raises is picked up by Update or by LoadGame.
	/// </summary>
	private void OnLevelWasLoaded(int iLevel)
	{
		if (this.notLoadingInterface)
		{
			this.levelWasLoaded = true;
		}
	}

	/// <summary>
	/// Coroutine form of a level load: it waits one frame at a time until OnLevelWasLoaded has
	/// raised levelWasLoaded, then clears it.
	/// </summary>
	private IEnumerator LoadGame(string levelName)
	{
		this.notLoadingInterface = true;
		Debug.Log("Loading scene " + levelName);
		Application.LoadLevel(levelName);
		while (!this.levelWasLoaded)
		{
			yield return 1;
		}
		this.levelWasLoaded = false;
		Debug.Log(levelName + "scene was Loaded");
		yield break;
	}

	/// <summary>
	/// Destroys the current car, then calls Resources.UnloadUnusedAssets so the assets it no longer
	/// references can be released.
	/// </summary>
	public void CleanLoadedCar()
	{
		UnityEngine.Object.Destroy(ProjectReferences.currentLoadedCar);
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Does the same as CleanLoadedCar for the current interface object.
	/// </summary>
	public void CleanLoadedInterface()
	{
		UnityEngine.Object.Destroy(ProjectReferences.currentLoadedInterface);
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Set by OnLevelWasLoaded and cleared once consumed, so Update runs StartLoadingLevelAssets
	/// once per load.
	/// </summary>
	private bool levelWasLoaded;

	public bool notLoadingInterface;

	/// <summary>
	/// The interface instantiated by BeginLoadinInterfaceProcess that has not yet been swapped into
	/// ProjectReferences.currentLoadedInterface.
	/// </summary>
	private GameObject currentLoadingInterface;

	private string localInterfaceName;

	/// <summary>
	/// Holds 31 entries with indexes 0 to 30. Each starts with its own index and an underscore,
	/// which StartLoadingLevelAssets strips before display.
	/// </summary>
	private string[] beginText = new string[]
	{
		"0_Now let's test drive the fancy ride you have chosen! Speed up and steer wheel it to the indicated parking lot. Can you do it?",
		"1_First job for ya: I want ya to deliver concrete to the construction site!",
		"2_Hurry up with ems metal pipes. We need them sooner than tamarra !",
		"3_Deliver all the cargo to the construction site",
		"4_Ya wanna be more careful with those fragile windows, champ!",
		"5_Dodge the police while you deliver timber from the woods",
		"6_Dang it! We need more bricks!",
		"7_Go downtown to get ems fancy doors!",
		"8_Be careful as you get the ceramic tiles from the bad-famed neighbourhood!",
		"9_Cousin Jesse bard money from me  and I ain't seen him since. Dodge paying the taxes for the wooden floors 'cause we're on a tight budget now!",
		"10_Tarnation! Put everything into order to get the house done!",
		"11_This town needs a new office building and you're in charge. Start off by delivering a big pile of cement!",
		"12_Mix the cement with the gravel, boy! Go fetch a pile of good quality gravel, right now!",
		"13_Steel and glass, that's what this office building will be all about! Now go bring the steel pipes!",
		"14_Reinforce everything with steel wire, for a high quality job",
		"15_The concrete pillars are your next task. Do it perfectly, before you get fired!",
		"16_Think big! Think crane! Now go get it!",
		"17_We are short on money, so every gallon of gas will come in handy! ",
		"18_Increase the number of stories to this building by bringing more raw construction materials. ",
		"19_Hurry up with those metal pipes! The deadline is soon arriving!",
		"20_Complete the office building look with squicky clean break-proof windows",
		"21_In the middle of the desert, big piles of bricks are much needed for the Rocket Mall undergoing major constructions. Can you handle all of them?",
		"22_Steel and bricks go hand in hand. Load up that truck with heavy metal pipes and bring them back to the working station!",
		"23_Building a mall is a big mission, so you might want to use the forklift for some tasks! Go get the help we need here!",
		"24_A construction site this big requires oil tanks even larger. Go grab them, no matter how!",
		"25_Mind the traffic as you go back and forth with those cargo boxes we must use today!",
		"26_We need to step up the game and deliver cargo on a larger scale. With your bigger monster truck, load big wagon tanks  faster!",
		"27_We're drying up in this hot desert! Go bring water tanks to ease the working's team efforts!",
		"28_What's a mall without break-proof windows? And we need plenty of them, so get going already!",
		"29_With all those windows in place, we need someone to wipe them clean, so we're in need of loads of window detergent!",
		"30_Complete the fancy mall with the Rocket Mall logo, flashy and huge. Can you safely carry it back to the finished mall?"
	};
}
