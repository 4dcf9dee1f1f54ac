/*
 * Each test builds the main menu's objects: Play, Options and Quit with their clips, OptionsMenu
 * with a clip and a sound, Blur, and ClickSound with a sound. Each test adds one menu script and
 * wires its fields by hand, as the inspector would. It runs a frame so Start runs, then sends
 * OnMouseDown. It checks either the exact lines Seen returns, the ints saved in PlayerPrefs, or
 * which placeholder texture an icon shows. SceneTest empties PlayerPrefs, so every saved int
 * starts at 0.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	readonly GameObject play, options, quit, menu, blur, click;

	public MenuTests() {
		play = Animated("Play", "m1");
		options = Animated("Options", "optoff");
		quit = Animated("Quit", "q1");
		menu = Animated("OptionsMenu", "om");
		menu.AddComponent<AudioSource>();
		blur = new GameObject("Blur");
		click = new GameObject("ClickSound");
		click.AddComponent<AudioSource>();
	}

	[Fact]
	public void OptionsButtonHidesTheMainMenuThenShowsTheOptionsMenu() {
		// The fields are set before the first frame, so Start already sees them.
		MainOpt script = options.AddComponent<MainOpt>();
		(script.playGame, script.optGame, script.quitGame, script.soundBut, script.optionsMain, script.blurEffectObj) = (play, options, quit, click, menu, blur);
		menu.SetActive(false);
		blur.SetActive(false);
		Engine.RunFrame();
		PlayerPrefs.SetInt("GameState", 2);
		// Clears the lines written so far, such as the two "hidden" lines, so the next assert sees
		// only what the click does.
		Seen();

		options.SendMessage("OnMouseDown");

		// The whole sequence must match in order; Seen drops only lines without ": ".
		Assert.Equal(new[] { "ClickSound: sound played", "Options: animation optoff played", "Play: animation m1 played",
			"Quit: animation q1 played", "Blur: shown", "OptionsMenu: shown", "OptionsMenu: animation om played",
			"OptionsMenu: sound played" }, Seen());
		Assert.Equal(1, PlayerPrefs.GetInt("GameState"));
	}

	[Fact]
	public void BackButtonHidesTheOptionsMenuThenBringsBackPlayOptionsAndQuit() {
		BackBmain script = new GameObject("Back").AddComponent<BackBmain>();
		(script.playGame, script.optGame, script.quitGame, script.soundBut, script.optionsMain, script.blurEffectObj) = (play, options, quit, click, menu, blur);
		Engine.RunFrame();

		script.gameObject.SendMessage("OnMouseDown");

		// OptionsMenu and Blur were never hidden in this test. SetActive writes a line only on a
		// change, so "hidden" here shows each went from shown to hidden.
		Assert.Equal(new[] { "OptionsMenu: animation om1 played", "OptionsMenu: sound played", "Blur: hidden", "OptionsMenu: hidden",
			"Play: animation m2 played", "Options: animation o2 played", "Quit: animation q2 played" }, Seen());
	}

	/// <summary>Easy, Normal and Hard, each with its script, wired to the other two.</summary>
	static (GameObject easy, GameObject normal, GameObject hard) Difficulty() {
		GameObject easy = new GameObject("Easy"), normal = new GameObject("Normal"), hard = new GameObject("Hard");
		// Shown reads each button's GUITexture. Textured names each placeholder after its field,
		// so Shown returns field names such as "easyOn".
		foreach (var o in new[] { easy, normal, hard }) o.AddComponent<GUITexture>();
		easyScr e = Textured<easyScr>(easy);
		(e.normBut, e.hardBut) = (normal, hard);
		normScr n = Textured<normScr>(normal);
		(n.easyBut, n.hardBut) = (easy, hard);
		hardScr h = Textured<hardScr>(hard);
		(h.easyBut, h.normBut) = (easy, normal);
		return (easy, normal, hard);
	}

	[Fact]
	public void DifficultyClickSavesItsLevelAndLightsOnlyItsButton() {
		var (easy, normal, hard) = Difficulty();
		Engine.RunFrame();

		// The buttons are clicked in the order Normal, Hard, Easy. Hard saves 3, not 2: after its
		// click ChessStr is 3 and the icons read easyOff, normOff, hardOn.
		foreach (var (button, level, lit) in new[] { (normal, 1, new[] { "easyOff", "normOn", "hardOff" }),
				(hard, 3, new[] { "easyOff", "normOff", "hardOn" }), (easy, 0, new[] { "easyOn", "normOff", "hardOff" }) }) {
			button.SendMessage("OnMouseDown");
			Assert.Equal(level, PlayerPrefs.GetInt("ChessStr"));
			Assert.Equal(lit, new[] { Shown(easy), Shown(normal), Shown(hard) });
		}
	}

	[Theory]
	[InlineData(0, "easyOn", "normOff", "hardOff")]
	[InlineData(1, "easyOff", "normOn", "hardOff")]
	[InlineData(3, "easyOff", "normOff", "hardOn")]
	[InlineData(2, null, null, null)]
	public void HardButtonLightsTheSavedLevelAtStart(int saved, string easyLit, string normalLit, string hardLit) {
		// The value is saved before the scripts exist and before their Start runs.
		PlayerPrefs.SetInt("ChessStr", saved);
		var (easy, normal, hard) = Difficulty();

		Engine.RunFrame();

		Assert.Equal(new[] { easyLit, normalLit, hardLit }, new[] { Shown(easy), Shown(normal), Shown(hard) });
	}

	[Fact]
	public void MusicButtonFlipsTheSavedMusicAndTheMusicSourceFollowsEachFrame() {
		// ClickSound's source, checked so that only the Music source is expected to be muted.
		AudioSource other = click.GetComponent<AudioSource>();
		AudioSource music = new GameObject("Music").AddComponent<AudioSource>();
		var button = new GameObject("MusicButton");
		mMusic script = Textured<mMusic>(button);
		script.musicGUI = button.AddComponent<GUITexture>();
		Engine.RunFrame();
		Assert.True(music.mute);
		Assert.False(other.mute);
		Assert.Equal("musicTextDis", Shown(button));

		button.SendMessage("OnMouseDown");
		// A frame runs after each click before mute is checked.
		Engine.RunFrame();
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.False(music.mute);
		Assert.Equal("musicTextEn", Shown(button));

		button.SendMessage("OnMouseDown");
		Engine.RunFrame();
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.True(music.mute);
		Assert.Equal("musicTextDis", Shown(button));
	}

	GameObject SoundsButton() {
		var button = new GameObject("SoundsButton");
		Textured<mSounds>(button).soundGUI = button.AddComponent<GUITexture>();
		return button;
	}

	[Fact]
	public void SoundsButtonFlipsTheSavedSoundsAndTheIconFollows() {
		GameObject button = SoundsButton();
		Engine.RunFrame();
		Assert.Equal("soundTextDis", Shown(button));

		button.SendMessage("OnMouseDown");
		Engine.RunFrame();
		Assert.Equal(1, PlayerPrefs.GetInt("Sounds"));
		Assert.Equal("soundTextEn", Shown(button));

		button.SendMessage("OnMouseDown");
		Engine.RunFrame();
		Assert.Equal(0, PlayerPrefs.GetInt("Sounds"));
		Assert.Equal("soundTextDis", Shown(button));
	}

	[Fact]
	public void SoundsTakesAnyNonzeroAsOnWhileItsIconShowsOnOnlyForOne() {
		PlayerPrefs.SetInt("Sounds", 2);
		GameObject button = SoundsButton();
		Engine.RunFrame();
		// With 2 saved, the icon shows soundTextDis. After one click the saved value is 0, so 2
		// counted as on and was flipped off.
		Assert.Equal("soundTextDis", Shown(button));

		button.SendMessage("OnMouseDown");
		Assert.Equal(0, PlayerPrefs.GetInt("Sounds"));
	}

	[Fact]
	public void CamLockFlipsTheFlagAndTheLockIcon() {
		var button = new GameObject("CamLock");
		CamLock script = Textured<CamLock>(button);
		script.lockGUI = button.AddComponent<GUITexture>();
		Engine.RunFrame();
		// After Start, the lock icon's tint is expected to hold these RGBA values.
		Assert.Equal(new Color32(250, 255, 200, 90), script.lockGUI.color);

		button.SendMessage("OnMouseDown");
		Assert.True(script.CamLocked);
		Assert.Equal("lockOn", Shown(button));

		button.SendMessage("OnMouseDown");
		Assert.False(script.CamLocked);
		Assert.Equal("lockOff", Shown(button));
	}
}
