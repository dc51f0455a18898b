// The console host: does the engine's part for the game's scripts. It builds each scene in code when
// it is loaded, begins at pla_Inicio and plays the commands read from standard input, one a line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	/// <summary>
	/// Runs until Application.Quit sets Engine.quit or standard input ends; a level asked for
	/// during a command has already been loaded by the time Command returns.
	/// </summary>
	public static void Main () {
		Begin();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Command(line);
	}

	/// <summary>
	/// build must be set before Load, which calls it. quit is reset so that the tests can call
	/// Begin again after Escape.
	/// </summary>
	public static void Begin () {
		Engine.build = Build;
		Engine.quit = false;
		Engine.Load("pla_Inicio");
	}

	public static void Command (string line) {
		// A null separator array splits on any whitespace, and empty entries are dropped, so a
		// blank line gives no words and is ignored.
		string[] word = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		KeyCode key;
		// A bare "wait" waits one second.
		float seconds = 1;
		if (word.Length == 0) return;
		// Key names are matched ignoring case, so "key return" works; a name that is not in
		// KeyCode falls through to the unknown-command line.
		if (word[0] == "key" && word.Length == 2 && Enum.TryParse(word[1], true, out key)) {
			Engine.Frame(key);
		} else if (word[0] == "wait" && word.Length <= 2 && (word.Length == 1 || float.TryParse(word[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))) {
			// The frame count is seconds / 0.02, rounded: "wait 0.5" runs 25 frames and "wait"
			// runs 50. "wait 0" runs none.
			for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++) Engine.Frame();
		} else if ((word[0] == "enter" || word[0] == "exit") && (word.Length == 2 || word.Length == 3)) {
			// Without a third word the Player object is the one that touches the trigger, so
			// "enter Pin_Death Pin_Pincho" puts the spike into the death trigger instead.
			GameObject trigger = Find(word[1]), other = Find(word.Length == 3 ? word[2] : "Player");
			// Find has already printed the unknown name, so the command does nothing more.
			if (trigger == null || other == null) return;
			if (word[0] == "enter") Engine.Enter(trigger, other);
			else Engine.Exit(trigger, other);
		} else if (word[0] == "show" && word.Length == 2) {
			GameObject g = Find(word[1]);
			if (g == null) return;
			Quaternion r = g.transform.rotation;
			Text text = g.GetComponent<Text>();
			Console.WriteLine("{0} active={1} position={2} rotation={3:F0} degrees{4}", g.name, g.activeSelf, g.transform.position,
				2 * Math.Acos(Math.Min(1, r.w)) * 180 / Math.PI, text == null ? "" : " text=\"" + text.text + "\"");
		} else {
			Console.WriteLine("unknown command: " + line);
		}
	}

	/// <summary>
	/// Gives the first live object with that exact name, in order of creation. Destroyed objects
	/// have already left Engine.objects.
	/// </summary>
	static GameObject Find (string name) {
		GameObject g = Engine.objects.Find(o => o.name == name);
		if (g == null) Console.WriteLine("unknown name: " + name);
		return g;
	}

	// Every object of a scene has a collider, so that it can enter a trigger.
	static GameObject Make (string name) {
		GameObject g = new GameObject(name);
		g.AddComponent<Collider>();
		return g;
	}

	/// <summary>
	/// Without a name the object takes the type's name, so Add&lt;CameraShake&gt;() makes the
	/// object that "enter CameraShake" finds.
	/// </summary>
	static T Add<T> (string name = null) where T : Component, new() {
		return Make(name ?? typeof(T).Name).AddComponent<T>();
	}

	/// <summary>
	/// Any other level, such as pla_Credits, builds nothing, so that scene stays empty.
	/// </summary>
	static void Build (string level) {
		switch (level) {
		case "pla_Inicio":
			Add<Ini_Script>();
			Add<UI_Inicio>();
			break;
		case "pla_Loading":
			Add<Load_Tutoria>();
			break;
		case "pla_level":
			Level();
			break;
		}
	}

	static void Level () {
		// GameMaster's objects, each under its field's name; Agu_Floor is the water's own object, so
		// it rises with the water.
		GameMaster master = Add<GameMaster>();
		// Each public GameObject field gets an object of its own, named after the field, and Text
		// fields are left alone. The loop expects Agu_Water to be set before Agu_Floor is pointed
		// at it further down.
		foreach (FieldInfo f in typeof(GameMaster).GetFields()) {
			if (f.FieldType == typeof(GameObject) && f.Name != "Agu_Floor") f.SetValue(master, Make(f.Name));
		}
		master.Gen_Info = Add<Text>("Gen_Info");
		master.Agu_Floor = master.Agu_Water;
		foreach (GameObject g in new[] { master.Ele_DoorFinal, master.Ele_Chain, master.Pin_Chain, master.TNT_Spark, master.TNT_DoorFinal, master.Agu_Rejilla }) {
			g.AddComponent<Animation>();
		}
		master.Ele_Button.AddComponent<Animator>();
		// These start inactive, so that the level's scripts can switch them on.
		foreach (GameObject g in new[] { master.Lighting, master.Pin_Bal_Holder, master.TNT_Palanca, master.TNT_Stick02 }) g.SetActive(false);
		foreach (GameObject g in new[] { master.Pin_Pincho, master.Agu_Water, master.TNT_Explosive }) g.tag = "Killer";
		// The spike sits in Kojima's room and the water in Shigeru's, matching the x offsets of
		// the start points below.
		master.Pin_Pincho.transform.position = new Vector3(100, 15, 0);
		master.Pin_Pincho.AddComponent<Pin_Script_001>();
		master.Agu_Water.transform.position = new Vector3(300, 0, 0);
		master.Agu_Water.AddComponent<Agu_Script_001>();

		// The sounds: seven clips on the shared source, three objects with sources of their own.
		SoundManager sound = Add<SoundManager>();
		sound.gameObject.AddComponent<AudioSource>();
		// Every field that is not an AudioClip is taken to be a GameObject and gets a new object
		// with its own AudioSource, which plays under that object's name.
		foreach (FieldInfo f in typeof(SoundManager).GetFields()) {
			if (f.FieldType == typeof(AudioClip)) f.SetValue(sound, new AudioClip { name = f.Name });
			else f.SetValue(sound, Make(f.Name).AddComponent<AudioSource>().gameObject);
		}

		// The player starts at Moly's start point; each character's room is 100 apart.
		string[] characters = { "Moly", "Kojima", "Iwata", "Shigeru" };
		// Moly starts at (0,0,0), Kojima at (100,0,0), Iwata at (200,0,0) and Shigeru at
		// (300,0,0); GameMaster.playerspos finds them by name.
		for (int i = 0; i < 4; i++) Make(characters[i]).transform.position = new Vector3(100 * i, 0, 0);
		pla_script player = Add<pla_script>("Player");
		player.str_stripe = Add<Image>("str_stripe");
		// The sprites are in slot order, so switching to slot 1 shows the sprite named Kojima.
		player.sprites = characters.Select(n => new Sprite { name = n }).ToArray();
		player.Pin_Cube = Make("Pin_Cube");

		Add<Light>("Ele_Light").type = LightType.Point;
		Add<Light>("Sun").type = LightType.Directional;
		for (int i = 1; i <= 6; i++) Add<Pin_Script_Bal_001>("Pin_Bal_Col" + i);
		for (int i = 1; i <= 3; i++) Add<Gen_DialSimbol>("Gen_DialSimbol0" + i);
		for (int i = 1; i <= 4; i++) Add<TNT_DialScript>("TNT_Dial0" + i);
		foreach (string n in new[] { "Pin_Death", "Agu_Death", "TNT_Death" }) Add<Gen_Death>(n);
		// Both of these get the player's script as cameraScript.
		Add<ele_script_1>().cameraScript = player;
		Add<CameraShake>().cameraScript = player;
		Add<Ele_Script_Chai>();
		Add<Ele_Button_Final_Script>();
		Add<Ele_Suicide_Script>();
		Add<TNT_StrongBox_Script>();
		Add<TNT_Stick_Script>();
		Add<Win_Script>();
	}
}
