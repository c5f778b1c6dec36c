/*
 * Drives the game end to end through Player: each test boots the scene, feeds it scripted lines
 * (set, call, spawn, move, input, wait) through Player.Run, and then checks scene objects,
 * ProjectReferences and the music. The constructor resets shared static state before every boot.
 * StartLevel asks for a car and level through the loading screen, then steps frames until a car is
 * registered. ProjectReferences, TimeManager.isPause, Screen.height and Engine.scenes are static
 * and shared between tests, so test parallelization is switched off for the whole assembly.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The game's flows, then the rules they rest on, through the Player's boot scene and frames.</summary>
public class GameTests
{
	/// <summary>
	/// Console output is redirected here so that MissingCarIsLogged can search the logged text.
	/// </summary>
	readonly StringWriter log = new StringWriter();

	public GameTests()
	{
		// Every public field of ProjectReferences is set to null, so objects left from an earlier
		// test's boot can't satisfy later checks such as StartLevel's loop.
		foreach (FieldInfo field in typeof(ProjectReferences).GetFields()) field.SetValue(null, null);
		TimeManager.isPause = false;
		// Most layout expectations assume a height of 480.
		// TimeTextIsScaledPinnedAndCountsWhileNotPaused sets 960 and boots again.
		Screen.height = 480;
		Console.SetOut(this.log);
		Player.Boot();
		// The 1.5 s wait lets the boot's interface transition finish, so each test begins on
		// Upgrades with the black overlay gone, as the first test checks.
		Run("wait 1.5");
	}

	static void Run(params string[] lines) => Array.ForEach(lines, Player.Run);

	static GameObject Child(string name) => ProjectReferences.MainCameraRef.transform.FindChild(name).gameObject;

	static AudioSource Music => ProjectReferences.SoundManagerRef.loopAudioSource;

	static void StartLevel(string car, string level)
	{
		Run("set GameManager carToLoad " + car, "set GameManager levelToLoad " + level, "call AssetsLoader LoadNewInterface LoadingScreen");
		// Frames are stepped until a car is registered, with a cap of 200 frames, so a car that
		// never loads (Car_9) ends the loop instead of hanging the test.
		for (int i = 0; i < 200 && !ProjectReferences.currentLoadedCar; i++) Engine.Frame();
	}

	/// <summary>
	/// Vectors are compared by distance with a default tolerance of 0.1 units, and the failure
	/// message shows both vectors.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual, float within = 0.1f) =>
		Assert.True(Vector3.Distance(expected, actual) < within, "expected " + expected + ", was " + actual);

	[Fact]
	public void StartOpensUpgradesBehindTheOverlayWithMenuMusic()
	{
		Assert.Equal("Main Camera", ProjectReferences.MainCameraRef.name);
		Assert.Equal(new Vector3(0f, 1f, -10f).ToString(), ProjectReferences.initialCameraPoz.ToString());
		Assert.Equal("Upgrades(Clone)", ProjectReferences.currentLoadedInterface.name);
		Assert.Null(GameObject.Find("BlackForInterfaces(Clone)"));
		Assert.False(ProjectReferences.LoadingTextRef.activeSelf);
		Assert.Equal("AmericanTruck", Music.clip.name);
		Assert.True(Music.isPlaying);
	}

	[Fact]
	public void InterfaceSwapCoversTheOldScreenAndRemovesIt()
	{
		GameObject upgrades = ProjectReferences.currentLoadedInterface;
		// At 0.2 s the swap is mid-transition, with the blocker child and the black overlay up.
		// After a further 1.2 s the new screen is current, the old Upgrades object is destroyed
		// (Unity's bool conversion makes it false) and both covers are gone.
		Run("call AssetsLoader LoadNewInterface TestDrive", "wait 0.2");
		Assert.True(Child("AllAssetsBlocker").activeSelf);
		Assert.NotNull(GameObject.Find("BlackForInterfaces(Clone)"));
		Run("wait 1.2");
		Assert.Equal("TestDrive(Clone)", ProjectReferences.currentLoadedInterface.name);
		Assert.False(upgrades);
		Assert.Null(GameObject.Find("BlackForInterfaces(Clone)"));
		Assert.False(Child("AllAssetsBlocker").activeSelf);
	}

	[Theory]
	[InlineData("Upgrades", false)]
	[InlineData("MissionFailed", true)]
	[InlineData(null, true)]
	public void ReadyForLoadingShowsTheLoadingTextUnlessLeavingAMenu(string current, bool shown)
	{
		// In the null row no interface is current. In the other rows the existing Upgrades clone
		// is renamed, because the result is checked only against the current interface's name:
		// leaving Upgrades hides the loading text, while MissionFailed or no interface shows it.
		ProjectReferences.currentLoadedInterface = current == null ? null : GameObject.Find("Upgrades(Clone)");
		if (current != null) ProjectReferences.currentLoadedInterface.name = current + "(Clone)";
		Run("spawn Loading/BlackForInterfaces", "call BlackForInterfaces ReadyForLoading");
		Assert.Equal(shown, ProjectReferences.LoadingTextRef.activeSelf);
	}

	[Fact]
	public void LevelStartPlacesTheCarAndShowsTheBriefing()
	{
		StartLevel("Car_2", "Level_12");
		Assert.Equal("Level_12", Application.loadedLevelName);
		Assert.Equal("Car_2", ProjectReferences.currentLoadedCar.name);
		Assert.Equal(90f, ProjectReferences.currentLoadedCar.transform.localEulerAngles.y, 2);
		Near(new Vector3(0f, 40f, 0f), ProjectReferences.MainCameraRef.transform.position);
		Assert.False(Child("Interface").activeSelf);
		Assert.Equal("Mix the cement with the gravel, boy! Go fetch a pile of good quality gravel, right now!", Child("Dialogue").GetComponent<GUIText>().text);
		Assert.Equal("boss_2", Child("Dialogue").GetComponent<Renderer>().material.mainTexture.name);
		Assert.False(Child("Instructions").activeSelf);
		Assert.True(ProjectReferences.MainCameraRef.GetComponent<CameraManager>().enabled && ProjectReferences.TimerManagerRef.enabled);
		Assert.Equal("AmericanTruckInGame", Music.clip.name);
	}

	[Theory]
	[InlineData("Level_1", "First job for ya: I want ya to deliver concrete to the construction site!", "boss_1", true)]
	[InlineData("Level_21", "In the middle of the desert, big piles of bricks are much needed for the Rocket Mall undergoing major constructions. Can you handle all of them?", "boss_3", false)]
	[InlineData("Drive", "Now let's test drive the fancy ride you have chosen! Speed up and steer wheel it to the indicated parking lot. Can you do it?", "boss_1", false)]
	public void BriefingFollowsTheLevelNumber(string level, string text, string boss, bool instructions)
	{
		// The Drive row needs a scene to load, so Drive is mapped to Level_0's scene. The entry
		// stays in the static dictionary for later tests.
		Engine.scenes["Drive"] = Engine.scenes["Level_0"];
		StartLevel("Car_1", level);
		Assert.Equal(text, Child("Dialogue").GetComponent<GUIText>().text);
		Assert.Equal(boss, Child("Dialogue").GetComponent<Renderer>().material.mainTexture.name);
		Assert.Equal(instructions, Child("Instructions").activeSelf);
	}

	[Fact]
	public void MissingCarIsLogged()
	{
		StartLevel("Car_9", "Level_2");
		// StartLevel returns here only through its 200-frame cap, and the failure shows only as a
		// console line caught by the log writer.
		Assert.Contains("Could not load car: Car_9", this.log.ToString());
	}

	[Fact]
	public void AssetsLoaderLoadsAndCleansCarsLevelsAndInterfaces()
	{
		AssetsLoader loader = ProjectReferences.AssetsloaderReference;
		// LoadNewCar returns the name of the car it loaded and records the instance as
		// currentLoadedCar. LoadLevelGraphics returns the level name.
		Assert.Equal("Car_3", loader.LoadNewCar("Car_3", new Vector3(1f, 2f, 3f), new Vector3(0f, 45f, 0f)));
		GameObject car = GameObject.Find("Car_3");
		Near(new Vector3(1f, 2f, 3f), car.transform.position);
		Assert.Same(car, ProjectReferences.currentLoadedCar);
		Assert.Equal("Level_4", loader.LoadLevelGraphics("Level_4"));
		Assert.NotNull(GameObject.Find("Level_4"));
		loader.CleanLoadedCar();
		loader.CleanLoadedInterface();
		Assert.False(car);
		Assert.Null(GameObject.Find("Upgrades(Clone)"));
	}

	[Fact]
	public void LeavingTheTestDriveFadesOutAndReturnsToTestDrive()
	{
		StartLevel("Car_1", "Level_0");
		// CanRemoveGame names what the black overlay runs once it has covered the game. At 0.3 s
		// the overlay is parented to the camera and the music has faded below half volume.
		Run("spawn Loading/BlackForGame", "call BackForGame CustomConstructorBackForGame CanRemoveGame", "wait 0.3");
		Assert.Same(ProjectReferences.MainCameraRef.transform, GameObject.Find("BlackForGame(Clone)").transform.parent);
		Assert.True(Music.volume < 0.5f);
		Run("wait 2");
		Assert.Equal("TestDrive(Clone)", ProjectReferences.currentLoadedInterface.name);
		Assert.Null(GameObject.Find("Car_1"));
		Assert.Null(GameObject.Find("Level_0Holder"));
		Assert.False(ProjectReferences.MainCameraRef.GetComponent<CameraManager>().enabled);
		Assert.Equal("AmericanTruck", Music.clip.name);
	}

	[Theory]
	[InlineData("Level_2", "CanRemoveGame", "Upgrades", false)]
	[InlineData("Level_2", "MissionFailed", "MissionFailed", true)]
	[InlineData("Level_30", "ShowLevelComplete", "GameComplete", true)]
	public void LevelManagerEndsALevelOrShowsAResult(string level, string returnFunction, string screen, bool levelStays)
	{
		StartLevel("Car_1", level);
		// The return function picks the outcome. CanRemoveGame on Level_2 clears the level and
		// opens Upgrades. MissionFailed keeps the car and level behind its screen.
		// ShowLevelComplete on Level_30 opens GameComplete and also keeps them.
		Run("spawn Loading/BlackForGame", "call BackForGame CustomConstructorBackForGame " + returnFunction, "wait 2");
		Assert.Equal(screen + "(Clone)", ProjectReferences.currentLoadedInterface.name);
		Assert.Equal(levelStays, GameObject.Find("Car_1") != null);
		Assert.Equal(levelStays, GameObject.Find(level + "Holder") != null);
		Assert.False(Child("Interface").activeSelf || Child("Dialogue").activeSelf);
	}

	[Theory]
	[InlineData("Level_0")]
	[InlineData("Level_2")]
	public void RestartLoadsTheLevelAgain(string level)
	{
		StartLevel("Car_1", level);
		GameObject holder = GameObject.Find(level + "Holder");
		Run("spawn Loading/BlackForGame", "call BackForGame CustomConstructorBackForGame CanRestartGame", "wait 4");
		// After the restart the old holder has been destroyed, and a new holder of the same name
		// plus a new car exist.
		Assert.False(holder);
		Assert.NotNull(GameObject.Find(level + "Holder"));
		Assert.NotNull(GameObject.Find("Car_1"));
	}

	[Fact]
	public void HudCornersAreAnchoredToTheScreenTop()
	{
		// With Screen.height at 480, the corners sit at x ±5.29 and y 4.18, symmetric about the
		// camera's x.
		Near(new Vector3(-5.29f, 4.18f, -4.5f), Child("Interface").transform.FindChild("Left").position);
		Near(new Vector3(5.29f, 4.18f, -4.5f), Child("Interface").transform.FindChild("Right").position);
	}

	[Fact]
	public void TimeTextIsScaledPinnedAndCountsWhileNotPaused()
	{
		Screen.height = 960;
		Player.Boot();
		Run("wait 1.5");
		StartLevel("Car_1", "Level_2");
		ProjectReferences.UIManagerReference.EnableInterface();
		// 61.5 s of unpaused time reads as 01:01, with minutes and seconds each shown as two
		// digits.
		Run("wait 61.5");
		GUIText time = Child("Interface").transform.FindChild("Time").GetComponent<GUIText>();
		Assert.Equal(44, time.fontSize);
		Assert.Equal("01:01", time.text);
		Near(new Vector3(122.9f, 757.1f, 0f), new Vector3(time.pixelOffset.x, time.pixelOffset.y, 0f));
		// While isPause is true the timer stops, so two more seconds leave the text unchanged.
		TimeManager.isPause = true;
		Run("wait 2");
		Assert.Equal("01:01", time.text);
	}

	[Fact]
	public void PoliceBotWaitsThenLoopsItsWaypointsWithASiren()
	{
		StartLevel("Car_1", "Level_5");
		Bot bot = GameObject.Find("Bot").GetComponent<Bot>();
		// Before StartBot the bot applies no motor torque even as frames pass. After StartBot the
		// torque is -50, the turn helper faces 180 degrees, and a Politie01 siren source plays on
		// the sound manager.
		Run("wait 0.1");
		Assert.Equal(0f, bot.frontLeft.motorTorque);
		Run("call Bot StartBot", "wait 0.04");
		Assert.Equal(-50f, bot.frontLeft.motorTorque);
		Assert.Equal(180f, bot.turnHelper.localEulerAngles.y, 1);
		Assert.Contains(ProjectReferences.SoundManagerRef.gameObject.components, c => c is AudioSource a && a.clip.name == "Politie01" && a.isPlaying);
		// Moving the bot onto successive positions steps it along its waypoints. At (40,0,80) the
		// turn helper faces 270 degrees, and at (0,0,80) it faces 180 again, so the route loops.
		Run("move Bot 0 0 41", "wait 0.02", "move Bot 40 0 41", "wait 0.02", "move Bot 40 0 80", "wait 0.02");
		Assert.Equal(270f, bot.turnHelper.localEulerAngles.y, 1);
		Run("move Bot 0 0 80", "wait 0.02");
		Assert.Equal(180f, bot.turnHelper.localEulerAngles.y, 1);
		// Destroying the level holder also has to remove the siren source from the sound manager.
		UnityEngine.Object.Destroy(GameObject.Find("Level_5Holder"));
		Assert.DoesNotContain(ProjectReferences.SoundManagerRef.gameObject.components, c => c is AudioSource a && a.clip.name == "Politie01");
	}

	[Theory]
	[InlineData("CarBody", true)]
	[InlineData("Trailer", true)]
	[InlineData("ParkingLot", false)]
	[InlineData("pause", true)]
	public void BotBrakesOnlyForThePlayersVehicleOrWhilePaused(string obstacle, bool brakes)
	{
		StartLevel(obstacle == "Trailer" ? "Car_4" : "Car_1", "Level_3");
		// ParkingLot gets a Collider so that it is a real obstacle, which the bot still has to
		// ignore. In the pause row the moved name is the word pause, and any braking comes from
		// isPause.
		GameObject.Find("ParkingLot").AddComponent<Collider>();
		TimeManager.isPause = obstacle == "pause";
		Run("move " + obstacle + " 0 1 46", "wait 0.04");
		// A brake torque of 20 means the bot stopped, and 0 means it kept driving.
		Assert.Equal(brakes ? 20f : 0f, GameObject.Find("Bot").GetComponent<Bot>().frontLeft.brakeTorque);
	}

	[Fact]
	public void ChaseCameraFollowsWidensAndReturnsAfterParking()
	{
		StartLevel("Car_1", "Level_2");
		Transform camera = ProjectReferences.MainCameraRef.transform;
		Run("wait 5");
		// After 5 s the chase camera settles at about (8, 3, 0), within 0.2.
		Near(new Vector3(8f, 3f, 0f), camera.position, 0.2f);
		Run("input Vertical 1", "wait 3", "input Vertical 0");
		Assert.True(camera.position.x > 9f);
		// Targeting ParkingLot and then returning is how parking is signalled here, and on a
		// numbered level it ends in MissionComplete.
		Run("call CameraManager ChangeCameraTarget ParkingLot", "call CameraManager ReturnToOriginalTarget", "wait 3");
		Assert.Equal("MissionComplete(Clone)", ProjectReferences.currentLoadedInterface.name);
	}

	[Fact]
	public void TrailerTruckParkingOnTheTestDriveReturnsToTestDrive()
	{
		StartLevel("Car_4", "Level_0");
		// On the test drive the same signal with the trailer truck Car_4 returns to TestDrive and
		// removes the car.
		Run("call CameraManager ChangeCameraTarget ParkingLot", "call CameraManager ReturnToOriginalTarget", "wait 4");
		Assert.Equal("TestDrive(Clone)", ProjectReferences.currentLoadedInterface.name);
		Assert.Null(GameObject.Find("Car_4"));
	}

	[Fact]
	public void ReverseCameraSitsInFrontAndSnapsToLayer9Colliders()
	{
		StartLevel("Car_1", "Level_2");
		// With the reverse camera active the camera sits at x -8, mirroring the chase position.
		Run("set ProjectReferences backCameraIsActive true", "wait 5");
		Near(new Vector3(-8f, 3f, 0f), ProjectReferences.MainCameraRef.transform.position, 0.2f);
		// A layer 9 collider of radius 1, placed between the car and the camera, pulls the camera
		// onto its surface. The camera therefore ends exactly 1 unit from the wall's centre.
		GameObject wall = new GameObject("Wall") { layer = 9 };
		wall.AddComponent<Collider>().radius = 1f;
		wall.transform.position = new Vector3(-4f, 1.5f, 0f);
		Run("wait 0.1");
		Assert.Equal(1f, Vector3.Distance(wall.transform.position, ProjectReferences.MainCameraRef.transform.position), 2);
	}

	[Fact]
	public void TruckDrivesFromInputWithBrakeAndReverseLights()
	{
		StartLevel("Car_1", "Level_2");
		Car car = ProjectReferences.currentLoadedCar.GetComponent<Car>();
		Material lamp = GameObject.Find("LampL").GetComponent<Renderer>().material;
		// Full forward input gives 100 motor torque, and a half steering input gives a 15 degree
		// steer angle.
		Run("input Vertical 1", "input Horizontal 0.5", "wait 0.1");
		Assert.Equal(100f, car.frontLeft.motorTorque);
		Assert.Equal(15f, car.frontRight.steerAngle);
		// Jump sets a brake torque of 300 and the STOP_Brake lamp. Reverse input then gives -100
		// torque and STOP_Back, and forward input gives STOP_Off.
		Run("input Jump 1", "wait 0.1");
		Assert.Equal(300f, car.frontLeft.brakeTorque);
		Assert.Equal("STOP_Brake", lamp.mainTexture.name);
		Run("input Jump 0", "input Vertical -1", "wait 0.1");
		Assert.Equal(-100f, car.frontRight.motorTorque);
		Assert.Equal("STOP_Back", lamp.mainTexture.name);
		Run("input Vertical 1", "wait 0.1");
		Assert.Equal("STOP_Off", lamp.mainTexture.name);
		// Pausing zeroes the motor torque and sets isBraking, even though the Vertical input is
		// still 1.
		TimeManager.isPause = true;
		Run("wait 0.1");
		Assert.Equal(0f, car.frontLeft.motorTorque);
		Assert.True(car.isBraking);
	}

	[Fact]
	public void Md5SumIsLowercaseHexWithPaddedBytes()
	{
		// The expected digest is all lowercase and contains bytes below 0x10 such as 00, so it
		// fails if any byte is written without its leading zero.
		Assert.Equal("d41d8cd98f00b204e9800998ecf8427e", MD5Wrapper.Md5Sum(""));
	}
}
