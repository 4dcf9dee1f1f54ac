/*
 * Checks CraftyCall on a Crafty object that has a TextMesh, next to a Script2 object whose test
 * script records every string sent to it. The constructor first copies the engine's files into
 * crafty_engine, overwriting, from the first folder above the build output that holds stubs. Each
 * test runs a start frame and sends Crafty messages such as SetDeepLevel and SetRequestFEN. It
 * then runs frames until the expected replies arrive and checks the shown text, the replies and
 * the crafty_engine\input.txt that was written.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

public class CraftyTests : SceneTest
{
	/// <summary>Takes CraftyCall's messages in place of the game's script on Script2.</summary>
	public class Script2 : MonoBehaviour
	{
		/// <summary>
		/// Keeps both kinds of message in one list in order of arrival, so the asserts check their
		/// order as well as their content.
		/// </summary>
		public readonly List<string> got = new List<string>();

		public void CraftyAccess(string access) {
			got.Add(access);
		}

		public void EngineAnswer(string answer) {
			got.Add(answer);
		}
	}

	const string EngineFile = "crafty_engine\\crafty-22.0-win32.exe";
	// Black's king on h8 has one legal move: Kh7.
	const string Fen = "7k/5K2/8/8/8/8/8/R7 b - - 0 1";
	readonly GameObject crafty;
	readonly CraftyCall call;
	readonly Script2 script2;

	public CraftyTests() {
		string root = AppContext.BaseDirectory;
		while (!Directory.Exists(Path.Combine(root, "stubs"))) root = Path.GetDirectoryName(root);
		// The copy overwrites, so a test that deletes or blanks the engine file leaves nothing
		// behind for the next test. Backslash is not a separator on Linux, so there each
		// destination is one file in the working folder, the same names EngineFile and the asserts
		// use.
		foreach (var file in new[] { "standalone/Windows/crafty_engine/Crafty.ini", "stubs/crafty_engine/CraftyCall.exe", "stubs/crafty_engine/crafty-22.0-win32.exe" })
			File.Copy(Path.Combine(root, file), "crafty_engine\\" + Path.GetFileName(file), true);
		script2 = new GameObject("Script2").AddComponent<Script2>();
		crafty = new GameObject("Crafty");
		crafty.AddComponent<TextMesh>();
		call = crafty.AddComponent<CraftyCall>();
	}

	/// <summary>
	/// Runs a frame every 20 ms until done holds or 30 seconds pass; it returns quietly on timeout,
	/// so the following asserts are what report it.
	/// </summary>
	void FramesUntil(Func<bool> done) {
		var clock = Stopwatch.StartNew();
		while (!done() && clock.Elapsed.TotalSeconds < 30) {
			Engine.RunFrame();
			Thread.Sleep(20);
		}
	}

	[Fact]
	public void CraftyAnswersTheRequestedPositionWithAMoveSentToScript2() {
		// This first frame calls Start on CraftyCall, before any message is sent.
		Engine.RunFrame();
		crafty.SendMessage("SetDeepLevel", "2");
		crafty.SendMessage("SetRequestFEN", Fen);

		FramesUntil(() => script2.got.Count == 2);

		Assert.Equal("Kh7", crafty.GetComponent<TextMesh>().text);
		Assert.Equal(new[] { "YES", "Crafty: Kh7" }, script2.got);
		// The expected input is the ini text with three "\n"-ended lines appended: the time line,
		// setboard with the position, and go.
		Assert.Equal(File.ReadAllText("crafty_engine\\Crafty.ini") + "st  1\nsetboard " + Fen + "\ngo\n", File.ReadAllText("crafty_engine\\input.txt"));
	}

	[Theory]
	[InlineData(true, RuntimePlatform.WindowsPlayer)]
	[InlineData(false, RuntimePlatform.LinuxPlayer)]
	public void CraftyIsNotAccessibleWithoutItsEngineFileOrOffWindows(bool engineMissing, RuntimePlatform platform) {
		if (engineMissing) File.Delete(EngineFile);
		// Application.platform is static; SceneTest's constructor sets it back to WindowsPlayer
		// before each test.
		Application.platform = platform;

		Engine.RunFrame();

		// After the start frame, only "NO" is expected, with no "YES" before it.
		Assert.Equal(new[] { "NO" }, script2.got);
	}

	[Fact]
	public void AnEmptyPositionAsksNothing() {
		// The file is deleted first, so one left by an earlier test cannot satisfy the assert
		// below.
		File.Delete("crafty_engine\\input.txt");
		Engine.RunFrame();

		crafty.SendMessage("SetRequestFEN", "");
		Engine.RunFrame();

		Assert.False(File.Exists("crafty_engine\\input.txt"));
		Assert.Equal(0, call.CraftyStatus);
	}

	[Fact]
	public void AnEngineThatCannotRunTurnsCraftyOff() {
		File.Delete(EngineFile);
		// The engine file exists but is empty, so it cannot be run; the test expects "YES"
		// followed by "NO".
		File.WriteAllText(EngineFile, "");
		Engine.RunFrame();

		crafty.SendMessage("SetRequestFEN", Fen);
		FramesUntil(() => script2.got.Count == 2);

		Assert.Equal(new[] { "YES", "NO" }, script2.got);
	}
}
