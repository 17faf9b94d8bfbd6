using System;
using System.Reflection;
using StandIn;
using UnityEngine;

/// <summary>
/// Scene setups. The scenes are engine assets and are not written; each setup builds the objects
/// that the scripts look up, with blank placeholders for the missing art.
/// A scene named after a script: one object with that script and an AudioSource, plus a horse model
/// for each Transform field. Scene_Jump01..06: a jumping course. horse: the lap race. horseNet: the
/// horse pick for the network game, then the network level.
/// </summary>
public static class Scenes
{
	static readonly float[] slots = { 28, 10, -5, -22, -40 };
	static bool netPicked;

	public static bool Exists(string name) { return Script(name) != null || Course(name) > 0 || name == "horse" || name == "horseNet"; }

	static Type Script(string name)
	{
		Type type = typeof(GameData).Assembly.GetType(name);
		return type != null && typeof(MonoBehaviour).IsAssignableFrom(type) ? type : null;
	}

	static int Course(string name) { return name.Length == 12 && name.StartsWith("Scene_Jump0") && name[11] >= '1' && name[11] <= '6' ? name[11] - '0' : 0; }

	public static void Build(string name)
	{
		bool race = name == "horseNet" && netPicked;
		Engine.Load(() =>
		{
			if (Course(name) > 0) BuildCourse(Course(name));
			else if (name == "horse") BuildLapRace();
			else if (race) BuildNetRace();
			else if (name == "horseNet") BuildNetPick();
			else BuildScreen(name);
		});
		if (!race) return;
		netPicked = false;
		Network.InitializeServer(4, 25000, false);
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType(typeof(GameObject))) go.SendMessage("OnNetworkLoadedLevel");
	}

	/// <summary>The lobby's part: once the horse is picked, the network level is loaded.</summary>
	public static string Next(string scene)
	{
		if (scene != "horseNet" || netPicked || GameObject.Find("Scene_SelectHorse") == null) return null;
		if (GameNetwork.Instance == null || GameNetwork.Instance.cavaloPlayer == null) return null;
		netPicked = true;
		return "horseNet";
	}

	/// <summary>A Scene_ screen is the camera itself; any other script sits on a horse model that the camera follows.</summary>
	static void BuildScreen(string name)
	{
		GameObject go;
		if (name.StartsWith("Scene_"))
		{
			go = Camera(name, new Vector3(slots[0], 2, -20), true);
			go.AddComponent<AudioSource>();
		}
		else
		{
			go = Horse(name, Vector3.zero);
			Add<SmoothFollow>(Camera("Main Camera", new Vector3(0, 5, -10), true)).target = go.transform;
		}
		Fill(go.AddComponent(Script(name)), true);
	}

	/// <summary>Blank placeholders, named after the field, for each empty texture, skin, font and style.</summary>
	static void Fill(Component script, bool models)
	{
		int model = 0;
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.GetValue(script) != null) continue;
			Type t = f.FieldType;
			if (t == typeof(GUIStyle)) f.SetValue(script, new GUIStyle { name = f.Name });
			else if (typeof(Texture).IsAssignableFrom(t)) f.SetValue(script, new Texture2D(1, 1) { name = f.Name });
			else if (t == typeof(GUISkin)) f.SetValue(script, new GUISkin { name = f.Name });
			else if (t == typeof(Font)) f.SetValue(script, new Font { name = f.Name });
			else if (t == typeof(Transform) && models) f.SetValue(script, Horse(f.Name, new Vector3(slots[model++ % slots.Length], 0, 0)).transform);
		}
	}

	static T Add<T>(GameObject go) where T : Component
	{
		T script = go.AddComponent<T>();
		Fill(script, false);
		return script;
	}

	static GameObject Child(GameObject parent, string name, Vector3 local)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = local;
		return go;
	}

	static BoxCollider Box(GameObject go, Vector3 size, bool trigger)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	static AudioSource Sound(GameObject go, bool loop)
	{
		AudioSource audio = go.AddComponent<AudioSource>();
		audio.loop = loop;
		return audio;
	}

	/// <summary>The horse model: clips idle, walk, trot, run and jump, and the children the scripts look up.</summary>
	public static GameObject Horse(string name, Vector3 position)
	{
		GameObject root = new GameObject(name);
		root.transform.position = position;
		Animation animation = root.AddComponent<Animation>();
		animation.AddClip("idle", 2, WrapMode.Loop);
		animation.AddClip("walk", 1, WrapMode.Loop);
		animation.AddClip("trot", 0.8f, WrapMode.Loop);
		animation.AddClip("run", 0.6f, WrapMode.Loop);
		animation.AddClip("jump", 1.1f, WrapMode.Default);
		Sound(root, true);
		Child(Child(root, "Armature", Vector3.zero), "reference", Vector3.zero).AddComponent<Renderer>();
		Child(root, "Cylinder_001", Vector3.zero).AddComponent<Renderer>().materials = new[] { new Material(), new Material() };
		Box(Child(root, "ColiderSalto", new Vector3(0, 1.5f, 1.5f)), Vector3.one, true);
		Box(Child(root, "ColiderSaltoT", new Vector3(0, 1.5f, -1.5f)), Vector3.one, true);
		Child(root, "SDW", Vector3.zero).AddComponent<Renderer>();
		Sound(Child(root, "GalopeGameObject", Vector3.zero), true);
		Sound(Child(root, "TroteGameObject", Vector3.zero), true);
		Sound(Child(root, "ContSoundPIN", Vector3.zero), false);
		Sound(Child(root, "ContSoundPAN", Vector3.zero), false);
		Child(root, "GameObjectTarget", new Vector3(0, 2, 0));
		Child(root, "Particle System", Vector3.zero).AddComponent<ParticleEmitter>();
		return root;
	}

	static GameObject Camera(string name, Vector3 position, bool main)
	{
		GameObject go = new GameObject(name);
		go.transform.position = position;
		go.AddComponent<Camera>().enabled = main;
		if (main) go.tag = "MainCamera";
		return go;
	}

	/// <summary>
	/// A straight course along z: a fence every 70 units (4 on course 1 up to 9 on course 6), each a
	/// "Cube" trigger with Fence and a bar with Obstaculo, a waypoint 8 units past each fence, a
	/// Limite along both sides and the ground under it.
	/// </summary>
	static void BuildCourse(int number)
	{
		int fences = 3 + number;
		Box(new GameObject("Terrain"), new Vector3(30, 1, 1400), false).center = new Vector3(0, -0.5f, 600);
		foreach (float x in new float[] { -20, 20 })
		{
			GameObject side = new GameObject("Limite");
			side.transform.position = new Vector3(x, 1, 600);
			Box(side, new Vector3(6, 10, 1400), true);
			side.AddComponent<Limite>();
		}
		GameObject waypoints = new GameObject("Waypoints");
		waypoints.AddComponent<DrawWaypointGizmos_Script>();
		for (int k = 1; k <= fences; k++)
		{
			GameObject fence = new GameObject("Fence" + k.ToString("00"));
			fence.transform.position = new Vector3(0, 1.5f, 70 * k);
			GameObject cube = Child(fence, "Cube", Vector3.zero);
			Box(cube, new Vector3(12, 30, 0.5f), true).center = new Vector3(0, 13.5f, 0);
			cube.AddComponent<Fence>();
			GameObject bar = Child(fence, "Bar", Vector3.zero);
			Box(bar, new Vector3(12, 0.3f, 0.3f), false);
			bar.AddComponent<Obstaculo>();
			Child(waypoints, "Waypoint" + k, new Vector3(0, 0, 70 * k + 8)).AddComponent<WayPointComp>();
		}
		Child(waypoints, "WaypointEnd", new Vector3(0, 0, 70 * fences + 100)).AddComponent<WayPointComp>().salto = false;
		GameObject horse = Horse("Horse", Vector3.zero);
		Add<HorseJump>(horse);
		Add<SmoothFollow>(Camera("Main Camera", new Vector3(0, 5, -10), true)).target = horse.transform;
		Add<LateralCamera>(Camera("lateralcam", new Vector3(25, 4, 35 * fences), false)).target = horse.transform;
		foreach (string sound in new[] { "FAULTSound", "ApplauseOBJ", "ApplauseOBJ2" }) Sound(new GameObject(sound), false);
	}

	/// <summary>
	/// An oval track around (-200, 0), 260 by 200 on its middle line and 100 wide, run counterclockwise
	/// seen from above, with the finish object at (0, 0, 0): the rider's lap gate closes on the east
	/// side and the opponents' on the west side, so the rider starts on the east side heading north and
	/// the opponents on the west side heading south, each a full lap from its line.
	/// </summary>
	static void BuildLapRace()
	{
		const float cx = -200, rx = 260, rz = 200, half = 50;
		Transform finish = new GameObject("Chegada").transform;
		Ring("NurbsCircle_001", cx, rx + half, rz + half);
		Ring("NurbsCircle_002", cx, rx - half, rz - half);
		GameObject waypoints = new GameObject("Waypoints");
		for (int i = 1; i <= 24; i++)
		{
			float t = (180 + i * 15) * Mathf.Deg2Rad;
			Child(waypoints, "Waypoint" + i, new Vector3(cx + rx * (float)Math.Cos(t), 0, rz * (float)Math.Sin(t)));
		}
		GameObject rider = Horse("Horse", new Vector3(60, 0, -30));
		Box(rider, new Vector3(2, 3, 5), false).center = new Vector3(0, 1.5f, 0);
		Add<horse>(rider).chegadaGameObject = finish;
		float[] lanes = { -30, -15, 15, 30 };
		for (int i = 0; i < 4; i++)
		{
			GameObject opponent = Horse("Opponent" + (i + 1), new Vector3(cx - rx + lanes[i], 0, 30));
			opponent.transform.rotation = Quaternion.Euler(0, 180, 0);
			Box(opponent, new Vector3(2, 3, 5), false).center = new Vector3(0, 1.5f, 0);
			AICavalo ai = Add<AICavalo>(opponent);
			ai.index = i;
			ai.vdt = 3;
			ai.waypointContainer = waypoints;
			ai.chegadaGameObject = finish;
		}
		Add<SmoothFollow>(Camera("Main Camera", new Vector3(60, 5, -40), true)).target = rider.transform;
		GameObject applause = new GameObject("Aplausos");
		Sound(applause, false);
		applause.AddComponent<Aplausos>();
	}

	static void Ring(string name, float cx, float rx, float rz)
	{
		for (int i = 0; i < 180; i++)
		{
			float t = i * 2 * Mathf.Deg2Rad;
			GameObject wall = new GameObject(name);
			wall.transform.position = new Vector3(cx + rx * (float)Math.Cos(t), 1, rz * (float)Math.Sin(t));
			Box(wall, new Vector3(10, 4, 10), false);
		}
	}

	static void BuildNetPick()
	{
		GameNetwork.Instance = null;
		GameData.Instance.fluxoEstado = 2;
		BuildScreen("Scene_SelectHorse");
	}

	static void BuildNetRace()
	{
		Add<SmoothFollow>(Camera("Main Camera", new Vector3(440, 5, -10), true));
		GameObject prefab = Horse("Horse", Vector3.zero);
		Box(prefab, new Vector3(2, 3, 5), false).center = new Vector3(0, 1.5f, 0);
		prefab.AddComponent<NetworkView>();
		Add<horseNet>(prefab);
		prefab.AddComponent<HorseNetCamera>();
		Engine.MakePrefab(prefab);
		new GameObject("NetWorkInstantiate").AddComponent<NetWorkInstantiate>().Horse = prefab.transform;
	}

	/// <summary>Where the main camera's target stands, the nearest object straight ahead of it, and the other horses.</summary>
	public static string View()
	{
		GameObject camera = GameObject.Find("Main Camera");
		SmoothFollow follow = camera == null ? null : camera.GetComponent<SmoothFollow>();
		if (follow == null || !follow.target) return null;
		Transform target = follow.target.root;
		Vector3 p = target.position, forward = target.forward;
		string ahead = string.Empty;
		float nearest = 150;
		foreach (Collider c in UnityEngine.Object.FindObjectsOfType(typeof(Collider)))
		{
			if (c.transform.root == target || c.name == "Terrain") continue;
			Vector3 to = c.bounds.center - p;
			to.y = 0;
			float along = Vector3.Dot(to, new Vector3(forward.x, 0, forward.z).normalized);
			if (along > 0 && along < nearest && along > 3 * Math.Abs(Vector3.Cross(to, forward).y))
			{
				nearest = along;
				ahead = ", ahead: " + c.transform.root.name + " in " + along.ToString("0.0");
			}
		}
		string others = string.Empty;
		foreach (Animation horse in UnityEngine.Object.FindObjectsOfType(typeof(Animation)))
			if (horse.transform != target && horse.transform.parent == null) others += (others.Length == 0 ? "\n  others: " : ", ") + horse.name + " at " + horse.transform.position;
		string parts = string.Empty;
		foreach (string part in new[] { "Armature", "ColiderSalto", "ColiderSaltoT" })
			if (target.FindChild(part) != null) parts += ", " + part + " y " + target.FindChild(part).position.y.ToString("0.00");
		return target.name + " at " + p + " heading " + target.eulerAngles.y.ToString("0") + parts + ahead + others;
	}
}
