// The start: does the engine's part for the game's scripts. It builds one scene of the game's
// objects, wired as the scene's inspector would, with blank placeholder textures and clips, then
// reads the player's commands from standard input, one a line, and runs a frame after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using UnityEngine;

// CraftyCall.cs names its files crafty_engine\NAME: on Linux, each one file in the working folder.
foreach (var file in new[] { "standalone/Windows/crafty_engine/Crafty.ini", "stubs/crafty_engine/CraftyCall.exe", "stubs/crafty_engine/crafty-22.0-win32.exe" })
	File.Copy(file, "crafty_engine\\" + Path.GetFileName(file), true);

var objects = new Dictionary<string, GameObject>();
var scripts = new List<MonoBehaviour>();
var textures = new Dictionary<string, Texture2D>();

GameObject Add(string name) {
	return objects[name] = new GameObject(name);
}
GameObject Animated(string name, string clip) {
	GameObject o = Add(name);
	o.AddComponent<Animation>().clip = new AnimationClip { name = clip, length = 0.25f };
	return o;
}
void Script<T>(GameObject o) where T : MonoBehaviour, new() {
	scripts.Add(o.AddComponent<T>());
}
GameObject Icon(string name) {
	GameObject o = Add(name);
	o.AddComponent<GUITexture>();
	return o;
}

Animated("Play", "m1");
Script<MainOpt>(Animated("Options", "optoff"));
Animated("Quit", "q1");
Add("ClickSound").AddComponent<AudioSource>();
Animated("OptionsMenu", "om").AddComponent<AudioSource>();
Add("Blur");
Script<BackBmain>(Add("Back"));
Script<easyScr>(Icon("Easy"));
Script<normScr>(Icon("Normal"));
Script<hardScr>(Icon("Hard"));
Script<mMusic>(Icon("MusicButton"));
Add("Music").AddComponent<AudioSource>();
Script<mSounds>(Icon("SoundsButton"));
Script<CamLock>(Icon("CamLock"));
Add("MainCamera").AddComponent<Camera>();
Script<PauseScript>(Add("PauseButton"));
Add("PausePanel");
Add("IngamePanel");
Script<mainResume>(Add("Resume"));
Script<newGame>(Add("NewGame"));
Script<StBack>(Add("TakeBack"));
GameObject crafty = Add("Crafty");
crafty.AddComponent<TextMesh>();
Script<CraftyCall>(crafty);
Add("Script2");

// The inspector: each object field by the object it names, each texture field a placeholder named
// after it, each icon field the script's own GUITexture.
var links = new Dictionary<string, string> {
	["playGame"] = "Play", ["optGame"] = "Options", ["quitGame"] = "Quit", ["soundBut"] = "ClickSound",
	["optionsMain"] = "OptionsMenu", ["blurEffectObj"] = "Blur", ["easyBut"] = "Easy", ["normBut"] = "Normal",
	["hardBut"] = "Hard", ["MainPanel"] = "PausePanel", ["IngamePanel"] = "IngamePanel", ["Cam"] = "MainCamera",
	["PauseBut"] = "PauseButton", ["resGame"] = "Resume",
};
foreach (MonoBehaviour script in scripts)
	foreach (var field in script.GetType().GetFields()) {
		if (field.FieldType == typeof(GameObject)) field.SetValue(script, objects[links[field.Name]]);
		else if (field.FieldType == typeof(Texture2D)) {
			if (!textures.ContainsKey(field.Name)) textures[field.Name] = new Texture2D { name = field.Name };
			field.SetValue(script, textures[field.Name]);
		}
		else if (field.FieldType == typeof(GUITexture)) field.SetValue(script, script.GetComponent<GUITexture>());
		else if (field.FieldType == typeof(Camera)) field.SetValue(script, objects["MainCamera"].GetComponent<Camera>());
	}
foreach (var hidden in new[] { "OptionsMenu", "Blur", "PausePanel" }) objects[hidden].SetActive(false);

GameObject Find(string name) {
	GameObject o = GameObject.Find(name);
	if (o == null) Console.WriteLine("no active object " + name);
	return o;
}

Engine.RunFrame();
string line;
while ((line = Console.ReadLine()) != null) {
	string[] words = line.Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
	if (words.Length < 2) continue;
	Console.WriteLine("> " + line);
	switch (words[0]) {
		case "click": Find(words[1])?.SendMessage("OnMouseDown"); break;
		case "key": Engine.PressKey(Enum.Parse<KeyCode>(words[1])); break;
		case "send": Find(words[1])?.SendMessage(words[2], words.Length > 3 ? words[3] : null); break;
		case "wait":
			float until = Time.time + float.Parse(words[1], CultureInfo.InvariantCulture);
			while (Time.time < until) {
				Engine.RunFrame();
				Thread.Sleep(1000 / 60);
			}
			break;
		default: Console.WriteLine("unknown command " + words[0]); break;
	}
	Engine.RunFrame();
}
