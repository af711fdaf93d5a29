// The host's part, as the engine's scene files would do it: builds a scene's objects, points the
// scripts' fields at them, taps objects and sends triggers.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class Scene {
	readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();

	// Fields that name an object the scene holds under another name.
	static readonly Dictionary<string, string> sameObject = new Dictionary<string, string> {
		{ "GameDialogs.waitingSprite", "waitingCustomerSprite" },
		{ "GameDialogs.waitingSprite2", "waitingCustomerSprite2" },
		{ "GameDialogs.waitingSprite3", "waitingCustomerSprite3" },
		{ "GameDialogs.waitingSprite4", "waitingCustomerSprite4" },
		{ "GameDialogs.btnTapToSellToTheCustomer", "tapToDeliverSprite" },
		{ "GameDialogs.btnTapToSellToTheCustome2", "tapToDeliverSprite2" },
		{ "GameDialogs.btnTapToSellToTheCustomer3", "tapToDeliverSprite3" },
		{ "GameDialogs.btnTapToSellToTheCustomer4", "tapToDeliverSprite4" },
		{ "spritRender.missions", "mission" },
		{ "spritRender.person", "introPerson" },
	};

	// What a delivery scene (3 to 7) starts with hidden.
	const string hiddenInDelivery = "success failed timesup gameover paused mission loading _unrealistic " +
		"waitingCustomerSprite waitingCustomerSprite2 waitingCustomerSprite3 waitingCustomerSprite4 " +
		"person person2 person3 person4 happyFace happyFace2 happyFace3 happyFace4 " +
		"sadFace sadFace2 sadFace3 sadFace4 tapToDeliverSprite tapToDeliverSprite2 tapToDeliverSprite3 " +
		"tapToDeliverSprite4 destination2 destination3 destination4 dest2Follow dest3Follow dest4Follow " +
		"newPlayer newTruckFollow innerView innerView1 dashboard";

	/// <summary>The waiting customers' triggers of stops 1 to 4.</summary>
	public static readonly string[] hurdles = { "waitingcustomerhurdle", "waitingCustomerHurdle2", "waitingCustomerHurdle3", "waitingCustomerHurdle4" };

	/// <summary>The scene's object of that name, made on first use.</summary>
	public GameObject this[string name] {
		get {
			if (!objects.ContainsKey(name)) objects[name] = new GameObject(name);
			return objects[name];
		}
	}

	/// <summary>Asks for the scene and runs the frame that leaves the one before.</summary>
	public static void Load(int level) {
		Application.LoadLevel(level);
		Engine.Frame();
	}

	/// <summary>Adds the script, then points each of its unset fields at the object, component or
	/// asset that the scene holds under the field's name.</summary>
	public T Add<T>(string objectName) where T : Component, new() {
		T script = this[objectName].AddComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			if (f.GetValue(script) != null) continue;
			string name;
			if (!sameObject.TryGetValue(typeof(T).Name + "." + f.Name, out name)) name = f.Name;
			if (f.FieldType == typeof(GameObject)) f.SetValue(script, this[name]);
			else if (f.FieldType == typeof(Transform)) f.SetValue(script, this[name].transform);
			else if (f.FieldType.IsSubclassOf(typeof(Component))) {
				MethodInfo add = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(f.FieldType);
				f.SetValue(script, add.Invoke(this[name], null));
			} else if (f.FieldType.IsSubclassOf(typeof(UnityEngine.Object))) f.SetValue(script, Activator.CreateInstance(f.FieldType));
		}
		return script;
	}

	/// <summary>A tappable object: a box in front of a camera at the origin, at screen point (x, 0).</summary>
	public GameObject Button(string name, float x) {
		this[name].AddComponent<BoxCollider>();
		this[name].transform.position = new Vector3(x, 0, 10);
		return this[name];
	}

	/// <summary>Taps the object's screen point and runs that frame.</summary>
	public void Tap(string name) {
		Input.Tap(this[name].transform.position.x, this[name].transform.position.y);
		Engine.Frame();
	}

	/// <summary>The engine's trigger message: who enters what's collider.</summary>
	public void Enter(string who, string what) {
		Collider collider = this[what].GetComponent<Collider>() ?? this[what].AddComponent<BoxCollider>();
		this[who].SendMessage("OnTriggerEnter", collider);
	}

	public GameObject MainCamera() {
		GameObject cam = this["MainCamera"];
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>();
		return cam;
	}

	/// <summary>Scene 2: five level tiles, locked until LevelSelection opens them.</summary>
	public static Scene LevelMenu() {
		Scene s = new Scene();
		s.MainCamera();
		LevelSelection menu = s.Add<LevelSelection>("MainCamera");
		menu.levels = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			menu.levels[i] = s.Button("level" + (i + 1), 2 * i);
			menu.levels[i].GetComponent<BoxCollider>().enabled = false;
			menu.levels[i].AddComponent<SpriteRenderer>();
		}
		s.Button("backBtn", -2);
		s.Button("playB", -4);
		s["loading"].SetActive(false);
		return s;
	}

	/// <summary>A delivery scene, 3 to 7: the camera with the dialogs, the timer and the views, the
	/// truck, the arrow, four stops with their customers, and the HUD.</summary>
	public static Scene Delivery() {
		Scene s = new Scene();
		GameObject player = s["Player"];
		player.tag = "Player";
		player.AddComponent<Rigidbody>();
		player.AddComponent<Rotation>();
		GameObject[] lives = { s["life1"], s["life2"], s["life3"] };
		s.Add<targetDetection>("Player").life = lives;
		s.MainCamera();
		s.Add<GameDialogs>("MainCamera").lives = lives;
		s.Add<TimeController>("MainCamera");
		s.Add<spritRender>("MainCamera");
		CameraFollow views = s.Add<CameraFollow>("MainCamera");
		int n = 0;
		foreach (FieldInfo f in typeof(CameraFollow).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
			Transform mount = (Transform)f.GetValue(views);
			mount.parent = player.transform;
			mount.position = new Vector3(n++, 3, -6);
		}
		foreach (string name in new[] { "arrow", "arrow1" }) {
			GameObject arrow = s[name];
			arrow.AddComponent<TargetPod>().target = s["destination1"].transform;
			arrow.AddComponent<TargetPod1>().target = s["destination2"].transform;
			arrow.AddComponent<TargetPod2>().target = s["destination3"].transform;
			arrow.AddComponent<TargetPod3>().target = s["destination4"].transform;
			arrow.GetComponent<TargetPod1>().enabled = arrow.GetComponent<TargetPod2>().enabled = arrow.GetComponent<TargetPod3>().enabled = false;
		}
		for (int i = 0; i < 4; i++) {
			string stop = (i + 1).ToString();
			s[hurdles[i]].AddComponent<BoxCollider>();
			s[hurdles[i]].transform.position = new Vector3(40 * i, 0, 20);
			s["destination" + stop].AddComponent<BoxCollider>();
			s["destination" + stop].transform.position = new Vector3(40 * i, 0, 40);
			s["parkingRef" + stop].transform.position = new Vector3(40 * i + 2, 0, 38);
			s["customer" + stop].AddComponent<Animation>();
			s["waitingCustomerSprite" + (i == 0 ? "" : stop)].AddComponent<SpriteRenderer>();
		}
		s["mission"].AddComponent<Missions>();
		s["body"].AddComponent<Renderer>();
		s["body2"].AddComponent<Renderer>();
		foreach (string name in hiddenInDelivery.Split(' ')) s[name].SetActive(false);
		return s;
	}
}
