// Plain stand-in for the Unity engine (UnityEngine), not the engine itself: only what src/ calls,
// plus Engine, the few calls the start and the tests use to act as the engine (make objects,
// run frames, press a key, begin a fresh scene). It writes a line for each thing a player would
// see or hear change.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The engine's part: the scene's objects and its frames.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

		/// <summary>Drops every object of the scene and any pressed key.</summary>
		public static void NewScene() {
			scene.Clear();
			started.Clear();
			Input.pressed = null;
		}

		/// <summary>The key is down for the next frame.</summary>
		public static void PressKey(KeyCode key) {
			Input.pressed = key;
		}

		/// <summary>One frame: Start once for each script not yet started, then Update, on active objects.</summary>
		public static void RunFrame() {
			var scripts = scene.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (var script in scripts.Where(s => started.Add(s))) Call(script, "Start", null);
			foreach (var script in scripts) Call(script, "Update", null);
			Input.pressed = null;
		}

		/// <summary>Calls the named method with the value where it takes one; false where the script has none.</summary>
		internal static bool Call(MonoBehaviour script, string methodName, object value) {
			MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return false;
			try {
				method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				// The engine logs a script's exception and goes on with the frame.
				Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
			return true;
		}

		internal static void Log(string line) {
			Console.WriteLine(line);
		}
	}

	public class GameObject
	{
		public string name;
		public bool activeSelf { get; private set; } = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			Engine.scene.Add(this);
		}

		public static GameObject Find(string name) {
			return Engine.scene.FirstOrDefault(o => o.activeSelf && o.name == name);
		}

		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public Component GetComponent(Type type) {
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public void SetActive(bool value) {
			if (activeSelf == value) return;
			activeSelf = value;
			Engine.Log(name + ": " + (value ? "shown" : "hidden"));
		}

		public void SendMessage(string methodName, object value = null) {
			bool received = false;
			foreach (var script in components.OfType<MonoBehaviour>().ToList()) received |= Engine.Call(script, methodName, value);
			if (!received) Engine.Log("SendMessage " + methodName + " has no receiver! (" + value + ")");
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		/// <summary>Sets a field and writes a line only where its value changes.</summary>
		protected void Change<T>(ref T field, T value, string what) {
			if (Equals(field, value)) return;
			field = value;
			Engine.Log(gameObject.name + ": " + what);
		}
	}

	public class MonoBehaviour : Component
	{
		/// <summary>Runs the coroutine through at once: its waits are not kept, its order is.</summary>
		public void StartCoroutine(IEnumerator routine) {
			while (routine.MoveNext()) { }
		}

		public static void print(object message) {
			Engine.Log(message?.ToString());
		}
	}

	public class AnimationClip
	{
		public string name;
		public float length;
	}

	public class Animation : Component
	{
		public AnimationClip clip;

		public void Play() {
			Play(clip.name);
		}

		public void Play(string animation) {
			Engine.Log(gameObject.name + ": animation " + animation + " played");
		}
	}

	public class AudioSource : Component
	{
		bool muted;

		public bool mute {
			get { return muted; }
			set { Change(ref muted, value, value ? "muted" : "unmuted"); }
		}

		public void Play() {
			Engine.Log(gameObject.name + ": sound played");
		}
	}

	public class Texture2D
	{
		public string name;
	}

	public record struct Color32(byte r, byte g, byte b, byte a)
	{
		public override string ToString() {
			return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
		}
	}

	public class GUITexture : Component
	{
		Texture2D shown;
		Color32 tint;

		public Texture2D texture {
			get { return shown; }
			set { Change(ref shown, value, "texture " + value?.name); }
		}

		public Color32 color {
			get { return tint; }
			set { Change(ref tint, value, "color " + value); }
		}
	}

	public class Camera : Component { }

	public class TextMesh : Component
	{
		string shown;

		public string text {
			get { return shown; }
			set { Change(ref shown, value, "text " + value); }
		}
	}

	/// <summary>Saved ints, kept in memory and in PlayerPrefs.txt in the working folder.</summary>
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, int> saved;

		static Dictionary<string, int> Saved {
			get {
				if (saved == null) {
					saved = new Dictionary<string, int>();
					if (File.Exists(FileName))
						foreach (var line in File.ReadAllLines(FileName)) {
							int i = line.LastIndexOf('=');
							saved[line.Substring(0, i)] = int.Parse(line.Substring(i + 1));
						}
				}
				return saved;
			}
		}

		public static int GetInt(string key) {
			return Saved.TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value) {
			Saved[key] = value;
			File.WriteAllLines(FileName, Saved.Select(p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll() {
			saved = new Dictionary<string, int>();
			File.Delete(FileName);
		}
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		internal static KeyCode? pressed;

		public static bool GetKeyDown(KeyCode key) {
			return pressed == key;
		}
	}

	public static class Time
	{
		static readonly Stopwatch clock = Stopwatch.StartNew();

		public static float time {
			get { return (float)clock.Elapsed.TotalSeconds; }
		}
	}

	public enum RuntimePlatform { WindowsPlayer, LinuxPlayer }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;

		public static string dataPath {
			get { return Environment.CurrentDirectory; }
		}
	}

	public class WaitForSeconds
	{
		public WaitForSeconds(float seconds) { }
	}
}
