// Does the engine's part: builds level 0 as the scene holds it, then runs a frame of 0.02 s for each line read:
// "space", "click" and "key" press a key in that frame, "A+B" makes the objects A and B touch.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	/// <summary>
	/// Names of the objects that carry an AudioSource; Step clears their isPlaying flags before
	/// each frame, so its output lists only the sounds played in that frame.
	/// </summary>
	static string[] sounds = { "sfx_wing (1)", "no", "948_1245802373 (1)" };

	public static void Main () {
		Open();
		string line;
		while ((line = Console.ReadLine()) != null)
			Console.WriteLine(Step(line));
	}

	/// <summary>
	/// Frame loads a requested level only at its end, so this zero-length frame runs whatever
	/// scripts were live before, then empties the scene and builds Level0; the new scripts get
	/// Start in the next frame.
	/// </summary>
	public static void Open () {
		Application.levels = new List<Action> { Level0 };
		Application.LoadLevel(0);
		Application.Frame(0);
	}

	public static void Level0 () {
		GameObject heli = Make("tructhang", -2, 0);
		heli.AddComponent<tructhang>();
		heli.AddComponent<Animator>();
		GameObject ship = Make("Ship", 4, -3.5F);
		ship.AddComponent<Ship>().vantoc = 1;
		// The position is set before the parent, so it becomes the offset from the ship: dantau1
		// sits at 4 + 1.002 = 5.002, -3.5 - 0.55 = -4.05 in the world and moves with the ship.
		Danger("dantau1", 1.002F, -0.55F).transform.parent = ship.transform;
		Danger("dantau2", -0.021F, -0.55F).transform.parent = ship.transform;
		Make("maybay", 2, 3.5F).AddComponent<maybay>().vantoc = 1.5F;
		Danger("danbay1", 2, 3);
		Make("maybay1", 6, 2.5F).AddComponent<maybay1>().vantoc = 2;
		Danger("danbay2", 6, 2);
		Make("maybay2", 10, 4).AddComponent<maybay2>().vantoc = 2.5F;
		Danger("danbay3", 10, 3.5F);
		Make("tinhdiem", -2.5F, 0).AddComponent<tinhdiem>();
		// Objects built without Make have no Collider2D, so Frame ignores any touching pair that
		// names them.
		GameObject play = new GameObject("play");
		play.AddComponent<Text>().text = "PLAY";
		play.AddComponent<player>();
		new GameObject("diem").AddComponent<Text>().text = "POINT: 0";
		new GameObject("ketthuc").AddComponent<Text>().text = "GAME OVER";
		foreach (string sound in sounds)
			new GameObject(sound).AddComponent<AudioSource>();
		Make("returnbautroi", -7, 0);
		Make("ban1", 3, 0);
		Make("ban2", 0, 0);
		Make("returndan1", 0, 6);
		Make("returndan2", -7.5F, 0);
	}

	static GameObject Make (string name, float x, float y) {
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, 0);
		o.AddComponent<Collider2D>();
		return o;
	}

	static GameObject Danger (string name, float x, float y) {
		GameObject o = Make(name, x, y);
		o.AddComponent<SpriteRenderer>();
		o.AddComponent<ReturnTrigger>();
		return o;
	}

	/// <summary>
	/// Sounds and animator triggers are reset first, so the line shows only this frame's events.
	/// Any word other than the three keys is read as names joined by '+'; a name not in the scene,
	/// or a word with no '+', can make Frame throw.
	/// </summary>
	public static string Step (string line) {
		foreach (string sound in sounds)
			GameObject.Find(sound).GetComponent<AudioSource>().isPlaying = false;
		Animator animator = GameObject.Find("tructhang").GetComponent<Animator>();
		animator.triggers.Clear();
		List<GameObject[]> touching = new List<GameObject[]>();
		foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
			if (word == "space") Input.down.Add(KeyCode.Space);
			else if (word == "click") Input.down.Add(KeyCode.Mouse0);
			else if (word == "key") Input.down.Add(KeyCode.Return);
			else touching.Add(word.Split('+').Select(GameObject.Find).ToArray());
		}
		Application.Frame(0.02F, touching.ToArray());

		// Looked up again after the frame, because a restart replaces every object and a reference
		// taken before it would show the dropped scene.
		Transform heli = GameObject.Find("tructhang").transform;
		string screen = "time " + Time.timeScale + " | tructhang y " + F(heli.position.y) + " tilt " + F(heli.rotation.eulerAngles.z)
			+ " | play " + Shown(GameObject.Find("play").GetComponent<Text>()) + " | ketthuc " + Shown(GameObject.Find("ketthuc").GetComponent<Text>())
			+ " | " + GameObject.Find("diem").GetComponent<Text>().text + " |";
		foreach (string name in new[] { "Ship", "maybay", "maybay1", "maybay2" })
			screen += " " + name + " x " + F(GameObject.Find(name).transform.position.x);
		screen += " |";
		foreach (string name in new[] { "dantau1", "dantau2", "danbay1", "danbay2", "danbay3" }) {
			GameObject o = GameObject.Find(name);
			screen += " " + name + " " + Shown(o.GetComponent<SpriteRenderer>()) + " " + F(o.transform.position.x) + "," + F(o.transform.position.y);
		}
		screen += " | sounds: " + string.Join(", ", sounds.Where(sound => GameObject.Find(sound).GetComponent<AudioSource>().isPlaying));
		return screen + " | triggers: " + string.Join(", ", animator.triggers);
	}

	/// <summary>
	/// Two decimals with the invariant culture, so a point is written whatever the machine's
	/// locale: -4.05 gives "-4.05".
	/// </summary>
	static string F (float value) {
		return value.ToString("0.00", CultureInfo.InvariantCulture);
	}

	static string Shown (Behaviour shown) {
		return shown.enabled ? "shown" : "hidden";
	}
}
