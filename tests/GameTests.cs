/*
 * Drives the built scene through Game.Command exactly as typed input would, and checks the
 * scripts' effects through Find, component fields and the "show" output. Each test starts from a
 * fresh Build and one frame. The helpers then chain into longer paths, so OpenAudio, OpenHelp,
 * CountSix and StartGame each reach a state that later tests start from. Play requires every
 * command to print nothing, so a hover on a hidden or unknown object, a bad key or a mistyped
 * command fails the test at that step. Because Find sees only active objects, Assert.Null on a
 * Find means hidden or removed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: tests run one at a time, each on a fresh scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {

	/// <summary>
	/// xUnit makes a new instance for each test, so every test runs on its own Build. The first
	/// frame has run each active script's Start before the test's first command.
	/// </summary>
	public GameTests() {
		Game.Build();
		Engine.Frame();
	}

	static void Play(params string[] commands) {
		foreach (string command in commands) {
			Assert.Equal("", Game.Command(command));
		}
	}

	// Hovers the item, clicks it, then lets a frame pass so that what it reveals is shown.
	static void Click(string item, int times = 1) {
		Play("hover " + item);
		// Each click is its own command and frame, and the cursor stays on the item between them.
		// Click("a chair", 12) runs 1 + 12 + 1 = 14 frames.
		for (int i = 0; i < times; i++) {
			Play("click");
		}
		Play("frames 1");
	}

	// Alternate shifts, right first.
	static void Press(int presses) {
		for (int i = 0; i < presses; i++) {
			// Even steps press RightShift and odd ones LeftShift, so Press(4) is Right, Left,
			// Right, Left, one frame each.
			Play(i % 2 == 0 ? "key RightShift" : "key LeftShift");
		}
	}

	static T Get<T>(string name) {
		// Find returns null for an object that is missing or inactive. GetComponent on that null
		// then throws a NullReferenceException, and the test fails there.
		return GameObject.Find(name).GetComponent<T>();
	}

	static string Label(string name) {
		return Get<TextMesh>(name).text;
	}

	static string Shown(string path) {
		// A top-level object's path equals its name, so "moon" matches only the line "moon: ...".
		// First throws if the object is inactive and so absent from show.
		return Game.Command("show").Split('\n').First(l => l.StartsWith(path + ":"));
	}

	static void OpenAudio() {
		Click("Options");
		// ResolutionTurnsBlurOffAndRevealsAudio checks that this click brings the Audio group into
		// view.
		Click("resolution");
	}

	static void OpenHelp() {
		OpenAudio();
		// VoicesPlayQuietlyAndRevealHelp checks that voicesToggle shows Help on the main menu, and
		// StoryModeRevealsStory checks that story mode brings the Story item in.
		Click("voicesToggle");
		Click("story mode");
		Click("back");
		Click("Help");
	}

	// Five Options items and the chair: six counts toward Start.
	static void CountSix() {
		Click("Options");
		foreach (string item in new[] { "color", "resolution", "musicToggle", "voicesToggle", "soundFx" }) {
			Click(item);
		}
		Click("back");
		// ChairAndGirlRiseAndCountOnce shows that 11 chair clicks still count nothing, while
		// SeventhCountRevealsStart relies on 12 being enough.
		Click("a chair", 12);
	}

	static void StartGame() {
		CountSix();
		// Seven girl clicks make the seventh count, which SeventhCountRevealsStart shows brings
		// Start into view.
		Click("a girl", 7);
		Click("Start");
	}

	// 1
	[Fact]
	public void StartUpHidesMenusAndTurnsBlurOn() {
		Assert.False(Get<gameControl>("masterControl").enabled);
		Assert.True(Get<Blur>("camera").enabled);
		foreach (string hidden in new[] { "almost", "back", "Options Menu", "Help Menu", "Main Menu/Help", "Main Menu/Start" }) {
			// A null from Find means the object or one of its parents is inactive, or it was
			// destroyed, after the first frame.
			Assert.Null(GameObject.Find(hidden));
		}
		Assert.NotNull(GameObject.Find("Main Menu/Options"));
	}

	// 2
	[Fact]
	public void HoverHighlightsAndClickActivates() {
		AudioSource sound = Get<AudioSource>("masterControl");
		TextMesh label = Get<TextMesh>("Options");
		Play("hover Options");
		// Hovering alone brings the highlight and the bigClick sound. A bare "hover" clears the
		// cursor, and the next frame restores white, size 1 and smallClick.
		Assert.Equal(new Color(1, 1, 0), label.color);
		Assert.Equal(1.2f, label.characterSize);
		Assert.Equal("bigClick", sound.clip.name);
		Play("hover");
		Assert.Equal(new Color(1, 1, 1), label.color);
		Assert.Equal(1f, label.characterSize);
		Assert.Equal("smallClick", sound.clip.name);
		Click("Options");
		Assert.NotNull(GameObject.Find("Options Menu/color"));
		Assert.Equal("tongueClick", sound.clip.name);
		// Volume 0 matches sound fx starting off; SoundFxSetsClickVolume shows it turning to 1.
		Assert.Equal(0f, sound.volume);
	}

	[Fact]
	public void ButtonNotChosenClicksNothing() {
		// Left is the chosen button at start, so the right press opens nothing and the clip stays
		// bigClick from the hover.
		Play("hover Options", "click right", "frames 1");
		Assert.Null(GameObject.Find("Options Menu"));
		Assert.Equal("bigClick", Get<AudioSource>("masterControl").clip.name);
	}

	// 3
	[Fact]
	public void SubmenuOpensAndBackReturns() {
		Click("Options");
		Assert.NotNull(GameObject.Find("Options Menu/color"));
		Assert.Null(GameObject.Find("Main Menu"));
		Click("back");
		Assert.NotNull(GameObject.Find("Main Menu/Options"));
		Assert.Null(GameObject.Find("Options Menu"));
		Assert.Null(GameObject.Find("back"));
	}

	// 4
	[Fact]
	public void SeventhCountRevealsStart() {
		CountSix();
		Assert.NotNull(GameObject.Find("almost"));
		Assert.Null(GameObject.Find("Main Menu/Start"));
		Click("a girl", 7);
		Assert.Null(GameObject.Find("almost"));
		Assert.NotNull(GameObject.Find("Main Menu/Start"));
	}

	[Fact]
	public void ItemClickedTwiceCountsOnce() {
		Click("Options");
		Click("resolution", 2);
		Assert.Equal(1, Get<Control>("masterControl").startProgress);
	}

	// 5
	[Fact]
	public void ChairAndGirlRiseAndCountOnce() {
		Control control = Get<Control>("masterControl");
		Click("a chair", 11);
		Assert.Equal(0, control.startProgress);
		Click("a chair", 2);
		Assert.Equal(6.5f, Get<Renderer>("chair").material.GetFloat("_Height"));
		Assert.Equal(1, control.startProgress);
		Click("a girl", 7);
		Assert.Equal(7f, Get<Renderer>("skin").material.GetFloat("_Height"));
		// The third argument compares to 3 decimal places, since 0.7 is not exact as a float.
		Assert.Equal(0.7f, Get<Renderer>("hair").material.GetFloat("_Height"), 3);
		Assert.Equal(2, control.startProgress);
	}

	// 6
	[Fact]
	public void ColorTurnsGrayscaleOff() {
		Click("Options");
		Click("color");
		Assert.Equal("color : on", Label("color"));
		Assert.False(Get<GrayscaleEffect>("camera").enabled);
	}

	[Fact]
	public void SecondClickTurnsToggleBack() {
		Click("Options");
		Click("color", 2);
		Assert.Equal("color : off", Label("color"));
		Assert.True(Get<GrayscaleEffect>("camera").enabled);
	}

	// 7
	[Fact]
	public void ResolutionTurnsBlurOffAndRevealsAudio() {
		OpenAudio();
		Assert.Equal("resolution : high", Label("resolution"));
		Assert.False(Get<Blur>("camera").enabled);
		Assert.NotNull(GameObject.Find("Options Menu/Audio/musicToggle"));
	}

	// 8
	[Fact]
	public void MusicPlaysAndMenuSways() {
		OpenAudio();
		Click("musicToggle");
		Assert.Equal("music : on", Label("musicToggle"));
		Assert.True(Get<AudioSource>("music").isPlaying);
		Click("back");
		Assert.NotEqual(0f, GameObject.Find("Main Menu/Options").transform.position.x);
	}

	[Fact]
	public void MusicOffMutesKeepsPlayingAndStopsSway() {
		OpenAudio();
		Click("musicToggle");
		Click("back");
		Click("Options");
		Click("musicToggle");
		Assert.Equal("music : off", Label("musicToggle"));
		Click("back");
		AudioSource music = Get<AudioSource>("music");
		Assert.True(music.isPlaying);
		Assert.Equal(0f, music.volume);
		// Muting keeps music playing at volume 0, and the menu sway stops with x back at 0.
		Assert.Equal(0f, GameObject.Find("Main Menu/Options").transform.position.x);
	}

	// 9
	[Fact]
	public void VoicesPlayQuietlyAndRevealHelp() {
		OpenAudio();
		Click("voicesToggle");
		Assert.Equal("voices : on", Label("voicesToggle"));
		Assert.True(Get<AudioSource>("voices").isPlaying);
		Assert.Equal(0.1f, Get<AudioSource>("voices").volume);
		Click("back");
		Assert.NotNull(GameObject.Find("Main Menu/Help"));
	}

	// 10
	[Fact]
	public void SoundFxSetsClickVolume() {
		OpenAudio();
		Click("soundFx");
		Assert.Equal("sound fx : on", Label("soundFx"));
		Assert.Equal(1f, Get<AudioSource>("masterControl").volume);
		Click("soundFx");
		Assert.Equal("sound fx : off", Label("soundFx"));
		Assert.Equal(0f, Get<AudioSource>("masterControl").volume);
	}

	// 11
	[Fact]
	public void RightButtonBecomesTheClick() {
		Click("Options");
		Click("clickButton");
		Assert.Equal("click : right click", Label("clickButton"));
		// After the switch, "click" (left) does nothing and "click right" toggles color once. Two
		// toggles would have left it off.
		Play("hover color", "click", "click right");
		Assert.Equal("color : on", Label("color"));
	}

	// 12
	[Fact]
	public void SpinControlsEnableShift() {
		Click("Options");
		Click("spin");
		Assert.Equal("spin the chair : left shift - right shift", Label("spin"));
		Assert.True(Get<Control>("masterControl").shiftEnabled);
	}

	// 13
	[Fact]
	public void StoryModeRevealsStory() {
		OpenHelp();
		Assert.NotNull(GameObject.Find("Help Menu/Story"));
	}

	// 14
	[Fact]
	public void LabelCyclesThroughNames() {
		OpenHelp();
		Play("hover mood");
		Assert.Equal("mood : calm", Label("mood"));
		Click("mood");
		Assert.Equal("mood : restless", Label("mood"));
		// The three names cycle: one click goes from calm to restless, and two more go through
		// dizzy back to calm.
		Click("mood", 2);
		Assert.Equal("mood : calm", Label("mood"));
	}

	// 15
	[Fact]
	public void ItemsShowAndHideTheirTargets() {
		OpenHelp();
		Click("the moon");
		Assert.False(Get<Renderer>("moon").enabled);
		Click("a hint");
		Assert.NotNull(GameObject.Find("hint"));
	}

	// 16
	[Fact]
	public void StoryShowsEveryWordAndDrifts() {
		OpenHelp();
		Assert.Null(GameObject.Find("Story/she"));
		Click("Story");
		foreach (string word in new[] { "she", "sat", "and", "spun" }) {
			Assert.NotNull(GameObject.Find("Story/" + word));
		}
		Assert.True(GameObject.Find("Story").transform.position.y > 0);
	}

	// 17
	[Fact]
	public void StartHidesMenusAndPlacesChair() {
		StartGame();
		Assert.Null(GameObject.Find("Main Menu"));
		Assert.True(Get<gameControl>("masterControl").enabled);
		Assert.Equal(-4f, GameObject.Find("chair").transform.position.y);
		Assert.False(Get<Renderer>("moon").enabled);
		Assert.True(Get<AudioSource>("music2").isPlaying);
	}

	// 18
	[Fact]
	public void AlternateShiftsSpinThenLift() {
		StartGame();
		Press(4);
		Assert.Equal(1, Get<ParticleSystem>("chair/chairParticles").particleCount);
		Assert.Equal(0.98f, Get<AudioSource>("music").volume, 3);
		Assert.Equal(0.08f, Get<AudioSource>("voices").volume, 3);
		// Four alternating presses leave music2 at 0.04; RepeatedShiftIsIgnored compares against
		// this value.
		Assert.Equal(0.04f, Get<AudioSource>("music2").volume, 3);
		Assert.True(GameObject.Find("chair").transform.eulerAngles.y > 0);
		Press(296);
		ParticleSystem particles = Get<ParticleSystem>("chair/chairParticles");
		float rate = particles.emissionRate;
		float y = GameObject.Find("chair").transform.position.y;
		// Press restarts at RightShift on each call, so the even counts 4 and 296 keep the
		// alternation: press 300 is LeftShift and this 301st is RightShift.
		Press(1);
		Assert.Equal(rate + 5, particles.emissionRate);
		Assert.True(GameObject.Find("chair").transform.position.y > y);
	}

	[Fact]
	public void RepeatedShiftIsIgnored() {
		StartGame();
		Play("key LeftShift", "key LeftShift", "key RightShift", "key RightShift");
		// Four alternating presses gave 0.04, so 0.01 here means only one of these four presses
		// counted.
		Assert.Equal(0.01f, Get<AudioSource>("music2").volume, 3);
	}

	[Fact]
	public void TwentiethPressRemovesBack() {
		StartGame();
		Press(19);
		Assert.NotNull(GameObject.Find("back"));
		// Press(19) ends on RightShift (i = 18), so the twentieth press must be LeftShift to
		// alternate. The extra frame lets the removal take effect.
		Play("key LeftShift", "frames 1");
		Assert.Null(GameObject.Find("back"));
	}

	// 19
	[Fact]
	public void CreditsFadeInThenQuitEndsTheRun() {
		StartGame();
		Press(300);
		Transform chair = GameObject.Find("chair").transform;
		// Frames pass until the chair rises above y 30, capped at 10000 so a chair that never
		// rises cannot hang the test.
		for (int i = 0; i < 10000 && chair.position.y <= 30; i++) {
			Play("frames 1");
		}
		Play("frames 1");
		Assert.True(Get<TextMesh>("credits").color.a > 0);
		Assert.Null(GameObject.Find("quit"));
		Play("frames 340");
		// Click's hover would fail in Play if quit were still hidden, so this also checks that
		// quit appeared within the 340 frames.
		Click("quit");
		Assert.True(Application.hasQuit);
	}

	// 20
	[Fact]
	public void MoonAndChairMoveOnTheirOwn() {
		// Shown captures the text before the frame, so a difference after one frame shows that the
		// moon and chair change with no input.
		string moon = Shown("moon");
		string chair = Shown("chair");
		Play("frames 1");
		Assert.NotEqual(moon, Shown("moon"));
		Assert.NotEqual(chair, Shown("chair"));
		Assert.Contains("_BumpMap offset", moon);
		Assert.Contains("_MainTex offset", chair);
		// The moon has had two Updates by now, the constructor's frame and this one; the compare
		// is to 3 decimal places.
		Assert.Equal(0.6f, GameObject.Find("moon").transform.eulerAngles.y, 3);
	}
}
