/*
 * Each test builds a hidden PausePanel, an IngamePanel, and a PauseButton whose PauseScript is
 * wired to both panels. Tests pause either with Escape or with a CallPause message, then check
 * which panels are active and the saved GameState. Other tests add mainResume or newGame, wired to
 * the pause panel and button, or StBack, and check what each saves.
 */
using UnityEngine;
using Xunit;

public class PauseTests : SceneTest
{
	readonly GameObject pausePanel, ingamePanel, pauseButton;

	public PauseTests() {
		pausePanel = new GameObject("PausePanel");
		pausePanel.SetActive(false);
		ingamePanel = new GameObject("IngamePanel");
		pauseButton = new GameObject("PauseButton");
		PauseScript pause = pauseButton.AddComponent<PauseScript>();
		(pause.MainPanel, pause.IngamePanel) = (pausePanel, ingamePanel);
	}

	/// <summary>
	/// The first frame runs Start. The key, which RunFrame clears after one frame, is seen only by
	/// Update in the second frame.
	/// </summary>
	void Pause() {
		Engine.RunFrame();
		Engine.PressKey(KeyCode.Escape);
		Engine.RunFrame();
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void EscapeOrCallPauseShowsThePausePanel(bool escape) {
		if (escape) Pause();
		else {
			Engine.RunFrame();
			pauseButton.SendMessage("CallPause");
		}

		Assert.True(pausePanel.activeSelf);
		Assert.False(ingamePanel.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("GameState"));
	}

	[Fact]
	public void EscapeWhilePausedDoesNotReopenPanels() {
		Pause();
		// The panels are put back by hand while GameState stays 2; a second Escape is expected to
		// leave them as set.
		pausePanel.SetActive(false);
		ingamePanel.SetActive(true);

		Engine.PressKey(KeyCode.Escape);
		Engine.RunFrame();

		Assert.False(pausePanel.activeSelf);
		Assert.True(ingamePanel.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("GameState"));
	}

	[Fact]
	public void ResumeHidesThePausePanel() {
		mainResume script = new GameObject("Resume").AddComponent<mainResume>();
		(script.MainPanel, script.PauseBut) = (pausePanel, pauseButton);
		Pause();

		// SendMessage calls the method at once, so no frame is needed before the asserts.
		script.gameObject.SendMessage("CallResume");

		Assert.Equal(1, PlayerPrefs.GetInt("GameState"));
		Assert.False(pausePanel.activeSelf);
	}

	[Fact]
	public void NewGameSavesTheFlagAndHidesThePausePanel() {
		newGame script = new GameObject("NewGame").AddComponent<newGame>();
		(script.MainPanel, script.PauseBut) = (pausePanel, pauseButton);
		Pause();

		script.gameObject.SendMessage("CallNewGame");

		Assert.Equal(1, PlayerPrefs.GetInt("GameState"));
		Assert.Equal(1, PlayerPrefs.GetInt("NewGameFlag"));
		Assert.False(pausePanel.activeSelf);
	}

	[Theory]
	[InlineData(true, 1)]
	[InlineData(false, 0)]
	public void TakeBackSavesItsFlagAsOneOrZero(bool flag, int saved) {
		var takeBack = new GameObject("TakeBack");
		takeBack.AddComponent<StBack>().TakeBackFlag = flag;
		// Saving 5 first shows that the script wrote the value, instead of GetInt's default 0.
		PlayerPrefs.SetInt("TakeBackFlag", 5);

		takeBack.SendMessage("CallSB");

		Assert.Equal(saved, PlayerPrefs.GetInt("TakeBackFlag"));
	}
}
