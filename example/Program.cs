using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: builds a scene's objects as its scene file would, sends the clicks
/// read from standard input (one handler name a line) to the buttons, runs a frame, loads the
/// level asked for and prints the screen.
/// </summary>
public static class Host {
	static readonly string[] homeHandlers = { "Sound", "Play", "LeaderBoard", "FiveStar", "Agree", "Remind", "Cancel", "Quit" };
	static Dictionary<string, ButtonManager> buttons = new Dictionary<string, ButtonManager>();
	public static string scene;

	public static void Main() {
		Load("Home");
		System.Console.Write(Screen());
		string line;
		while (!Application.quitRequested && (line = System.Console.ReadLine()) != null) {
			System.Console.WriteLine("> " + line);
			if (!Run(line.Trim())) {
				System.Console.WriteLine("unknown: " + line);
				continue;
			}
			System.Console.Write(Screen());
		}
	}

	/// <summary>
	/// A click, then a frame, then the level that LoadLevel asked for; false for an unknown name.
	/// </summary>
	public static bool Run(string handler) {
		if (!Click(handler)) {
			return false;
		}
		Engine.Frame();
		if (Application.levelToLoad != null) {
			Load(Application.levelToLoad);
		}
		return true;
	}

	public static bool Click(string handler) {
		if (!buttons.ContainsKey(handler)) {
			return false;
		}
		typeof(ButtonManager).GetMethod(handler).Invoke(buttons[handler], null);
		return true;
	}

	public static void Load(string name) {
		foreach (GameObject old in Engine.objects.ToArray()) {
			Object.Destroy(old);
		}
		buttons.Clear();
		scene = name;
		Application.levelToLoad = null;
		if (name == "Home") {
			HomeManager home = new GameObject("HomeManager").AddComponent<HomeManager>();
			home.nhacNen = new GameObject("music").AddComponent<AudioSource>();
			home.cover = Shown("rating", "Rate us five stars?");
			home.cover.SetActive(false);
			home.linkStore = "market://details?id=com.example.dice";
			foreach (string handler in homeHandlers) {
				AddButton(handler);
			}
		} else if (name == "Main") {
			GameManager game = new GameObject("GameManager").AddComponent<GameManager>();
			game.nhacNen = new GameObject("music").AddComponent<AudioSource>();
			game.textTien = Shown("money", "").GetComponent<Text>();
			game.theTien = Shown("card", "");
			game.theTien.SetActive(false);
			game.thongBaoKhongDuTien = Shown("message", "Ban khong du tien");
			game.thongBaoKhongDuTien.SetActive(false);
			game.barTien = new GameObject("bartien").AddComponent<Animator>();
			game.bat = new GameObject("bowl");
			game.bat.AddComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/bat");
			game.anhXucXac = new Image[3];
			for (int i = 0; i < 3; i++) {
				game.anhXucXac[i] = new GameObject("dice" + (i + 1)).AddComponent<Image>();
				game.anhXucXac[i].gameObject.SetActive(false);
			}
			foreach (MethodInfo handler in typeof(ButtonManager).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
				if (!homeHandlers.Contains(handler.Name)) {
					AddButton(handler.Name);
				}
			}
		} else {
			AddButton("Home");
		}
		Engine.Frame();
	}

	static GameObject Shown(string name, string text) {
		GameObject shown = new GameObject(name);
		shown.AddComponent<Text>().text = text;
		return shown;
	}

	/// <summary>
	/// A button as ButtonManager.Start expects it: "sound" for the sound toggles, "1k" to "40k"
	/// for the chips, whose sprites are a pressed and a disabled one; the handler's name otherwise.
	/// </summary>
	static void AddButton(string handler) {
		string name = handler.EndsWith("Sound") ? "sound" : handler.StartsWith("Money") ? handler.Substring(5) : handler;
		GameObject button = new GameObject(name);
		Image image = button.AddComponent<Image>();
		Button clickable = button.AddComponent<Button>();
		if (handler.StartsWith("Money")) {
			SpriteState sprites = new SpriteState();
			sprites.pressedSprite = Resources.Load<Sprite>("Sprites/" + name + "_pressed");
			sprites.disabledSprite = Resources.Load<Sprite>("Sprites/" + name + "_disabled");
			clickable.spriteState = sprites;
			image.sprite = sprites.disabledSprite;
		}
		buttons[handler] = button.AddComponent<ButtonManager>();
	}

	/// <summary>
	/// A line for each active object that shows something.
	/// </summary>
	public static string Screen() {
		StringBuilder screen = new StringBuilder("== " + scene + " ==\n");
		foreach (GameObject shown in Engine.objects.Where(o => o.activeSelf)) {
			string line = "";
			Text text = shown.GetComponent<Text>();
			Image image = shown.GetComponent<Image>();
			Animator animator = shown.GetComponent<Animator>();
			AudioSource audio = shown.GetComponent<AudioSource>();
			if (text != null) line += " \"" + text.text + "\"";
			if (image != null && image.sprite != null) line += " sprite " + image.sprite.name;
			if (shown.transform.parent != null) line += " on " + shown.transform.parent.name;
			if (animator != null && animator.state != null) line += " animation " + animator.state;
			if (audio != null) line += audio.isPlaying ? " playing" : " stopped";
			if (line != "") screen.AppendLine(shown.name + ":" + line);
		}
		return screen.ToString();
	}
}
