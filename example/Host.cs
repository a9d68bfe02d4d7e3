// The start: does the host's part of a Unity player. It builds the scenes (Scenes), starts with
// Splash, runs frames, and reads commands from standard input, printing every log line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host {
	/// <summary>
	/// Seconds per simulated frame; Click, Key and Drag end with one frame of this length, as does
	/// Tap when its object exists.
	/// </summary>
	public const float Step = 0.02f;

	public static void Start() {
		Engine.Reset();
		AdStandIn.Reset();
		AdStandIn.NativeTitle = "Pet Rescue Deluxe";
		AdStandIn.NativeCallToAction = "Install Now";
		AdStandIn.NativeIconURL = "http://ads.example/images/smart1.png";
		AdStandIn.NativeCoverURL = "http://ads.example/images/full.png";
		// LoadScene calls sceneBuilder, so it must be set first.
		Engine.sceneBuilder = Scenes.Build;
		Engine.LoadScene("Splash");
	}

	public static void Wait(float seconds) {
		// Whole frames, at least one: wait 1 runs 50, and wait 0.005 (0.25 rounds to 0) still runs
		// one.
		for (int i = 0; i < Math.Max(1, (int)Math.Round(seconds / Step)); i++) Engine.Frame(Step);
	}

	public static void Tap(string name) {
		var go = GameObject.Find(name);
		if (go == null) {
			Console.WriteLine("no active object " + name);
			return;
		}
		// Down then up, as a click arrives in Unity; the frame after lets scripts react before the
		// next command.
		go.SendMessage("OnMouseDown");
		go.SendMessage("OnMouseUp");
		Engine.Frame(Step);
	}

	public static void Click(string name, string method) {
		var go = GameObject.Find(name);
		if (go == null) Console.WriteLine("no active object " + name);
		else go.SendMessage(method);
		Engine.Frame(Step);
	}

	public static void Key(KeyCode key) {
		Input.PressKey(key);
		Engine.Frame(Step);
	}

	// Press at screen height y1, move to y2 over 0.2 s, release.
	public static void Drag(float y1, float y2) {
		Input.mousePosition = new Vector3(0, y1, 0);
		Input.mouseHeld = true;
		Wait(0.1f);
		for (int i = 1; i <= 10; i++) {
			// Ten equal steps after a five-frame hold: drag 0 100 moves the pointer to 10, 20 …
			// 100.
			Input.mousePosition = new Vector3(0, y1 + (y2 - y1) * i / 10, 0);
			Engine.Frame(Step);
		}
		Input.mouseHeld = false;
		Engine.Frame(Step);
	}

	public static string Show(string name) {
		// Engine.Find also returns inactive objects, so show reports hidden ones.
		var go = Engine.Find(name);
		if (go == null) return "no object " + name;
		var line = name + ": " + (go.activeInHierarchy ? "active" : "inactive") + ", position " + go.transform.position + ", scale " + go.transform.localScale;
		var text = go.GetComponent<Text>();
		var mesh = go.GetComponent<TextMesh>();
		var image = go.GetComponent<Image>();
		var sprite = go.GetComponent<SpriteRenderer>();
		if (text != null) line += ", text \"" + text.text + "\"";
		if (mesh != null) line += ", text \"" + mesh.text + "\"";
		// Two decimals with a dot in any culture: 0.6 shows as 0.60.
		if (image != null) line += ", fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) + ", sprite " + Describe(image.sprite);
		if (sprite != null) line += ", sprite " + Describe(sprite.sprite);
		return line;
	}

	static string Describe(Sprite sprite) {
		return sprite == null ? "none" : sprite.name + " " + sprite.texture.width + "x" + sprite.texture.height;
	}

	public static void Run(string line) {
		// Dropping empty entries makes extra spaces harmless; rest rejoins the arguments, keeping
		// names such as Main Camera whole.
		var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		var rest = string.Join(" ", words.Skip(1));
		switch (words[0]) {
			case "tap": Tap(rest); break;
			// The last word is the method and the words between it and the command are the name:
			// click Main Camera OnMouseDown.
			case "click": Click(string.Join(" ", words.Skip(1).Take(words.Length - 2)), words.Last()); break;
			// An unknown key name throws and is reported by Main as a bad command.
			case "key": Key((KeyCode)Enum.Parse(typeof(KeyCode), rest)); break;
			case "drag": Drag(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture)); break;
			case "wait": Wait(float.Parse(rest, CultureInfo.InvariantCulture)); break;
			case "show": Console.WriteLine(Show(rest)); break;
			default: Console.WriteLine("commands: tap NAME, click NAME METHOD, key KEY, drag Y1 Y2, wait SECONDS, show NAME"); break;
		}
	}

	static void Main() {
		// Plain logs print bare, others prefixed with their type, as in Warning: The example has
		// no scene X.
		Application.logMessageReceived += (message, stack, type) => Console.WriteLine(type == LogType.Log ? message : type + ": " + message);
		Start();
		string line;
		while ((line = Console.ReadLine()) != null) {
			Console.WriteLine("> " + line.Trim());
			try {
				Run(line);
			} catch (Exception e) {
				Console.WriteLine("bad command: " + e.Message);
			}
		}
	}
}
