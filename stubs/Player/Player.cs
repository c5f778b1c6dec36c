// Stand-in for the Unity player, the host: it registers blank placeholder scenes, prefabs, textures
// and sounds holding only what the scripts look up, loads the boot scene, and then runs typed
// commands, one a line: wait S | input NAME VALUE | set TYPE FIELD VALUE | call TYPE METHOD [ARGS]
// | spawn PATH | move NAME X Y Z | show
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Player
{
	static void Main()
	{
		Boot();
		for (string line; (line = Console.ReadLine()) != null;) Run(line);
	}

	public static void Boot()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Reset();
		Engine.scenes.Clear();
		Resources.assets.Clear();
		Input.values.Clear();
		Prefab("Loading/BlackForInterfaces", typeof(BlackForInterfaces));
		Prefab("Loading/BlackForGame", typeof(BackForGame));
		foreach (string name in new[] { "Upgrades", "TestDrive", "LoadingScreen", "MissionFailed", "MissionComplete", "GameComplete" })
			Prefab("Interfaces/" + name);
		foreach (string path in new[] { "StopLights/STOP_Brake", "StopLights/STOP_Back", "StopLights/STOP_Off", "Bosses/boss_1", "Bosses/boss_2", "Bosses/boss_3" })
			Resources.assets[path] = new Texture2D { name = path.Split('/')[1] };
		foreach (string name in new[] { "AmericanTruck", "AmericanTruckInGame", "Politie01" })
			Resources.assets["Sounds/" + name] = new AudioClip { name = name };
		for (int i = 1; i <= 6; i++)
		{
			int car = i;
			Resources.assets["Cars/Car_" + i] = new GameObject("Car_" + i, () => Car(car));
		}
		Engine.scenes["Boot"] = BootScene;
		for (int i = 0; i <= 30; i++)
		{
			int level = i;
			Prefab("Levels/Level_" + i);
			Engine.scenes["Level_" + i] = () => Level(level);
		}
		Application.LoadLevel("Boot");
		Engine.Frame();
	}

	static void Prefab(string path, params object[] parts)
	{
		string name = path.Split('/')[1];
		Resources.assets[path] = new GameObject(name, () => Obj(name, null, parts));
	}

	static GameObject Obj(string name, GameObject parent, params object[] parts)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent?.transform;
		go.transform.localPosition = default(Vector3);
		foreach (object part in parts)
		{
			if (part is Vector3 local) go.transform.localPosition = local;
			else if (part is Type type) typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(go, null);
		}
		return go;
	}

	static void BootScene()
	{
		GameObject camera = Obj("Main Camera", null, new Vector3(0f, 1f, -10f), typeof(Camera), typeof(CameraManager));
		GameObject hud = Obj("Interface", camera);
		Obj("TimePoz", hud, new Vector3(-2f, 2f, 6f));
		GameObject time = Obj("Time", hud, typeof(GUIText), typeof(AutoPositionTime));
		time.GetComponent<AutoPositionTime>().guiTextRef = time.GetComponent<GUIText>();
		Obj("Left", hud, typeof(ArrangeLeft));
		Obj("Right", hud, typeof(ArrangeRight));
		Obj("Dialogue", camera, new Vector3(0f, 0f, 3f), typeof(GUIText), typeof(Renderer));
		Obj("Instructions", camera);
		Obj("LoadingText", camera);
		Obj("AllAssetsBlocker", camera);
		Obj("GameManager", null, typeof(AudioSource), typeof(AssetsLoader), typeof(UIManager), typeof(ScriptsManager), typeof(SoundManager),
			typeof(AdvertismentManager), typeof(BlockerManager), typeof(CustomTween), typeof(TimerManager), typeof(InputManager), typeof(GameManager));
	}

	/// <summary>Models face their local -z. Car_1..3 are one body; Car_4..6 carry it on a child "Truck" beside a "Trailer".</summary>
	static GameObject Car(int number)
	{
		GameObject root = Obj("Car_" + number, null);
		GameObject car = number < 4 ? root : Obj("Truck", root);
		if (number >= 4) Obj("Trailer", root, new Vector3(0f, 1f, 9f), typeof(Collider)).GetComponent<Collider>().radius = 3f;
		Camioneta camioneta = car.AddComponent<Camioneta>();
		car.AddComponent<Rigidbody>();
		camioneta.frontLeft = Obj("WheelFL", car, new Vector3(-1f, 0f, -2f), typeof(WheelCollider)).GetComponent<WheelCollider>();
		camioneta.frontRight = Obj("WheelFR", car, new Vector3(1f, 0f, -2f), typeof(WheelCollider)).GetComponent<WheelCollider>();
		Obj("CarBody", car, new Vector3(0f, 1f, 0f), typeof(Collider)).GetComponent<Collider>().radius = 2f;
		Obj("FrontCameraPoint", car, new Vector3(0f, 1f, -6f));
		GameObject stopLights = Obj("StopLights", car, new Vector3(0f, 1f, 3f));
		Obj("LampL", stopLights, new Vector3(-1f, 0f, 0f), typeof(Renderer));
		Obj("LampR", stopLights, new Vector3(1f, 0f, 0f), typeof(Renderer));
		camioneta._maxPower = 100f * number;
		camioneta._brakepower = 300f;
		camioneta._maxWheelRotation = 30f;
		camioneta._centerOfMassAdjustment = -0.5f;
		camioneta._distance = 8f;
		camioneta._reverseDistance = -8f;
		camioneta._height = 3f;
		camioneta._reverseHeight = 3f;
		camioneta._damping = 2f;
		return root;
	}

	/// <summary>The holder of a level with its car spawn, parking lot and a bot that loops four waypoints.</summary>
	static void Level(int number)
	{
		GameObject holder = Obj("Level_" + number + "Holder", null);
		if (number > 0) holder.AddComponent<LevelManager>();
		Obj("CarPosition", holder).transform.localEulerAngles = new Vector3(0f, 90f, 0f);
		Obj("ParkingLot", holder, new Vector3(20f, 0f, 30f));
		GameObject waypoints = Obj("Waypoints", holder);
		for (int i = 0; i < 4; i++) Obj("Waypoint_" + i, waypoints, new Vector3(i == 1 || i == 2 ? 40f : 0f, 0f, i < 2 ? 40f : 80f));
		GameObject botObject = Obj("Bot", holder, new Vector3(0f, 0f, 50f));
		Bot bot = botObject.AddComponent<Bot>();
		bot.isPolice = number == 5;
		bot.maxPower = -50f;
		bot.maxRPM = 300f;
		bot.maxDrivingWheelRotation = 30f;
		bot.frontLeft = botObject.AddComponent<WheelCollider>();
		bot.frontRight = botObject.AddComponent<WheelCollider>();
		bot.waypoints = waypoints.transform;
		bot.turnHelper = Obj("turnHelper", botObject).transform;
		bot.rayDestination1 = Obj("rayDestination1", botObject, new Vector3(0f, 0f, -8f)).transform;
	}

	public static void Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (words.FirstOrDefault())
			{
				case "wait":
					for (int i = (int)Math.Round(float.Parse(words[1]) / Time.deltaTime); i > 0; i--) Engine.Frame();
					break;
				case "input":
					Input.values[words[1]] = float.Parse(words[2]);
					break;
				case "set":
					FieldInfo field = Target(words[1], out object owner).GetField(words[2]);
					field.SetValue(owner, Arg(words[3], field.FieldType));
					break;
				case "call":
					MethodInfo method = Target(words[1], out object target).GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static)
						.First(m => m.Name == words[2] && m.GetParameters().Length == words.Length - 3);
					object result = method.Invoke(target, method.GetParameters().Select((p, i) => Arg(words[i + 3], p.ParameterType)).ToArray());
					if (method.ReturnType != typeof(void)) Console.WriteLine(result);
					break;
				case "spawn":
					Object.Instantiate(Resources.Load(words[1]));
					break;
				case "move":
					GameObject.Find(string.Join(" ", words[1..^3])).transform.position = (Vector3)Arg(string.Join(",", words[^3..]), typeof(Vector3));
					break;
				case "show":
					foreach (GameObject go in Engine.objects.Where(o => o.transform.parent == null).ToArray()) Show(go.transform, "");
					break;
				case null:
					break;
				default:
					Console.WriteLine("unknown command: " + line);
					break;
			}
		}
		catch (Exception e)
		{
			Console.WriteLine((e.InnerException ?? e).GetType().Name + ": " + (e.InnerException ?? e).Message);
		}
	}

	/// <summary>The type's first behaviour in the scene, or none for a static member.</summary>
	static Type Target(string typeName, out object target)
	{
		Type type = typeof(GameManager).Assembly.GetType(typeName);
		target = Engine.objects.SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
		return type;
	}

	static object Arg(string text, Type type)
	{
		if (type == typeof(Vector3))
		{
			float[] xyz = text.Split(',').Select(float.Parse).ToArray();
			return new Vector3(xyz[0], xyz[1], xyz[2]);
		}
		return type == typeof(Transform) ? GameObject.Find(text).transform : Convert.ChangeType(text, type);
	}

	static void Show(Transform transform, string indent)
	{
		GameObject go = transform.gameObject;
		Console.WriteLine(indent + go.name + (go.activeSelf ? "" : " (inactive)") + " at " + transform.position + string.Concat(go.components.Select(c => " | " + State(c))));
		foreach (Transform child in Enumerable.Range(0, transform.childCount).Select(transform.GetChild).ToArray()) Show(child, indent + "  ");
	}

	static string State(Component component)
	{
		string type = component.GetType().Name;
		switch (component)
		{
			case GUIText text:
				return type + " '" + text.text + "' size " + text.fontSize + " at " + text.pixelOffset;
			case Renderer renderer:
				return type + " " + renderer.material.mainTexture?.name;
			case AudioSource audio:
				return type + " " + audio.clip?.name + (audio.isPlaying ? " playing" : " stopped") + " volume " + audio.volume.ToString("F2");
			case WheelCollider wheel:
				return type + " motor " + wheel.motorTorque + " brake " + wheel.brakeTorque + " steer " + wheel.steerAngle + " rpm " + wheel.rpm.ToString("F0");
			case Behaviour behaviour:
				return type + (behaviour.enabled ? "" : " (disabled)");
		}
		return type;
	}
}
