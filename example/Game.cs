// The start: does the engine's part for src/. Build makes in code the objects that the scripts look
// up, with their inspector values; Main then runs frames and hands the scripts the commands typed on
// standard input, one a line, until the input ends or the game quits.
using System;
using System.Linq;
using UnityEngine;

public static class Game {

	/// <summary>
	/// The frame before the loop runs Start, then a first Update, for every active script before
	/// any typed input. The tests' constructor does the same.
	/// </summary>
	static void Main() {
		Build();
		Engine.Frame();
		string line;
		// hasQuit is tested before ReadLine. A quit set during the last command's frame therefore
		// stops the loop without waiting for one more line.
		while (!Application.hasQuit && (line = Console.ReadLine()) != null) {
			Console.Write(Command(line));
		}
	}

	// Every command but show and frames lets one frame pass; what it prints is returned.
	public static string Command(string line) {
		// Splitting into at most two parts keeps names with spaces whole: "hover Main Menu/Help"
		// gives "hover" and "Main Menu/Help". A blank line gives no parts and falls through to the
		// help text.
		string[] w = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		switch (w.Length == 0 ? "" : w[0]) {
		case "hover":
			// With no name the cursor is cleared, so nothing is hovered. Find sees only active
			// objects and matches a full path or its last segments, so "hover Help" finds "Main
			// Menu/Help". An unknown or hidden name returns early, keeps the cursor as it was and
			// passes no frame.
			GameObject g = w.Length < 2 ? null : GameObject.Find(w[1]);
			if (w.Length > 1 && g == null) {
				return "no active object " + w[1] + "\n";
			}
			Engine.underCursor = g;
			break;
		case "click":
			// Only "click right" picks button 1; "click" followed by any other word, or by
			// nothing, picks 0. Frame clears the button after one frame, so each click is a single
			// press.
			Input.mouseButtonDown = w.Length > 1 && w[1] == "right" ? 1 : 0;
			break;
		case "key":
			// Enum.TryParse is case-sensitive here, so "key leftshift" gets the key list back and
			// no frame passes.
			if (w.Length < 2 || !Enum.TryParse(w[1], out KeyCode key)) {
				return "keys: LeftShift, RightShift\n";
			}
			Input.keyDown = key;
			break;
		case "frames":
			// A missing or unparsable count leaves n at 0, and a negative one fails the loop test,
			// so no frame runs. The loop stops early once the game quits, and no extra frame
			// follows.
			int.TryParse(w.Length < 2 ? "" : w[1], out int n);
			for (; n > 0 && !Application.hasQuit; n--) {
				Engine.Frame();
			}
			return "";
		case "show":
			// Lists active objects in the order they were made, each with its path and every
			// component's ToString. Transform comes first because the GameObject constructor adds
			// it. No frame passes.
			return string.Concat(GameObject.scene.Where(o => o.activeInHierarchy).Select(o => o.path + ": " + string.Join(", ", o.GetComponents<Component>()) + "\n"));
		default:
			return "commands: hover NAME, hover, click, click right, key LeftShift, key RightShift, frames N, show\n";
		}
		// This is the one frame that carries the hover, click or key just set. Frame clears the
		// input afterward, but underCursor stays until the next hover.
		Engine.Frame();
		return "";
	}

	public static void Build() {
		// Reset empties the scene and the static input, time and quit state, so Build can run
		// again for each test.
		Engine.Reset();
		// Objects join the scene in the order they are made here. That is the order in which Frame
		// runs Start and Update, and the order Find takes its first match from.
		GameObject master = Make("masterControl", null);
		Control control = master.AddComponent<Control>();
		control.bigClick = new AudioClip { name = "bigClick" };
		control.smallClick = new AudioClip { name = "smallClick" };
		control.tongueClick = new AudioClip { name = "tongueClick" };
		master.AddComponent<gameControl>();
		master.AddComponent<AudioSource>();

		GameObject camera = Make("camera", null);
		// Blur is made disabled; StartUpHidesMenusAndTurnsBlurOn checks that it is enabled after
		// the first frame.
		camera.AddComponent<Blur>().enabled = false;
		camera.AddComponent<GrayscaleEffect>();

		GameObject mainMenu = Make("Main Menu", null, "mainMenu");
		GameObject optionsMenu = Make("Options Menu", null, "menuGroup");
		GameObject helpMenu = Make("Help Menu", null, "menuGroup");
		Item("Options", mainMenu, "options").AddComponent<menuLoader>().targetMenu = optionsMenu;
		Item("Help", mainMenu, "help").AddComponent<menuLoader>().targetMenu = helpMenu;
		Item("Start", mainMenu, "start").AddComponent<gameStarter>();
		Item("a chair", mainMenu, "a chair").AddComponent<chairReveal>();
		Item("a girl", mainMenu, "a girl").AddComponent<chairReveal>().girlTrig = true;
		// Enumerating a Transform yields direct children only, so this reaches the five items made
		// above. An item added to mainMenu after this loop gets no sinMover.
		foreach (Transform t in mainMenu.transform) {
			t.gameObject.AddComponent<sinMover>();
		}

		// Counted marks the five Options and Audio items that add toward Start. The tests count
		// the chair as the sixth and the girl as the seventh.
		Counted(Item("color", optionsMenu, "color : off")).AddComponent<colorControl>();
		Counted(Item("resolution", optionsMenu, "resolution : low")).AddComponent<resolutionControl>();
		GameObject audio = Make("Audio", optionsMenu);
		Counted(Item("musicToggle", audio, "music : off")).AddComponent<musicChange>().mainMenu = mainMenu;
		Counted(Item("voicesToggle", audio, "voices : off")).AddComponent<voiceChange>();
		Counted(Item("soundFx", audio, "sound fx : off")).AddComponent<soundFxChange>();
		Item("clickButton", optionsMenu, "click : left click").AddComponent<mouseButtonChange>();
		Item("spin", optionsMenu, "spin the chair : impossible").AddComponent<spinChairControls>();
		Item("story mode", optionsMenu, "story mode").AddComponent<storyModeTurnOn>();

		GameObject story = Item("Story", helpMenu, "the story");
		story.AddComponent<textReveal>();
		foreach (string word in new[] { "she", "sat", "and", "spun" }) {
			// The words are children of Story and start inactive, so Find cannot see them until
			// something activates them.
			Label(word, story, word).SetActive(false);
		}
		string[] moods = { "mood : calm", "mood : restless", "mood : dizzy" };
		Item("mood", helpMenu, moods[0]).AddComponent<menuTextChange>().names = moods;
		// hint sits at the top level and is hidden at once. Because Find skips inactive objects,
		// the reveal script gets it by reference rather than by name.
		GameObject hint = Label("hint", null, "alternate the shift keys");
		hint.SetActive(false);
		Item("a hint", helpMenu, "a hint").AddComponent<elementReveal>().target = hint;

		// back and almost are top-level, outside every menu; the tests expect both to be hidden
		// after the first frame.
		menuLoader back = Item("back", null, "back").AddComponent<menuLoader>();
		back.mainMenu = true;
		back.targetMenu = mainMenu;
		Label("almost", null, "almost");

		GameObject chair = Make("chair", null);
		chair.AddComponent<Renderer>();
		chair.AddComponent<chairStatic>();
		Make("chairParticles", chair).AddComponent<ParticleSystem>();
		Make("skin", null).AddComponent<Renderer>();
		Make("hair", null).AddComponent<Renderer>();
		GameObject moon = Make("moon", null);
		moon.AddComponent<Renderer>();
		moon.AddComponent<moonBehave>();
		Item("the moon", helpMenu, "the moon").AddComponent<elementShow>().target = moon;
		foreach (string name in new[] { "music", "music2", "voices" }) {
			Make(name, null).AddComponent<AudioSource>().clip = new AudioClip { name = name };
		}
		// Find works here only because music2 is still active. The volume setter clamps to 0..1,
		// so 0 is kept as it is.
		GameObject.Find("music2").GetComponent<AudioSource>().volume = 0;

		GameObject quitItem = Item("quit", null, "quit");
		quitItem.AddComponent<quit>();
		// Like hint, quit is hidden right after it is made, so the reference passed to
		// creditsBehave is the scripts' way to reach it.
		quitItem.SetActive(false);
		GameObject credits = Label("credits", null, "a game about a chair");
		// Alpha 0 makes the credits invisible at first; CreditsFadeInThenQuitEndsTheRun checks
		// that it rises above 0.
		credits.GetComponent<TextMesh>().color = new Color(1, 1, 1, 0);
		credits.AddComponent<creditsBehave>().quitButton = quitItem;
	}

	static GameObject Make(string name, GameObject parent, string tag = null) {
		// SetParent also lists g among the parent's children, so its path becomes "parent/name"
		// and it is active in the hierarchy only while every ancestor is.
		GameObject g = new GameObject(name) { tag = tag };
		if (parent != null) {
			g.transform.SetParent(parent.transform);
		}
		return g;
	}

	static GameObject Label(string name, GameObject parent, string text) {
		GameObject g = Make(name, parent);
		g.AddComponent<TextMesh>().text = text;
		return g;
	}

	// An item that the player clicks: a label, with mouseDetect to send it activate.
	static GameObject Item(string name, GameObject parent, string label) {
		GameObject g = Label(name, parent, label);
		g.AddComponent<mouseDetect>();
		return g;
	}

	// The item also counts once toward unlocking Start.
	static GameObject Counted(GameObject item) {
		item.AddComponent<addStart>();
		return item;
	}
}
