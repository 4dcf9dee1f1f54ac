using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scene, the key and PlayerPrefs are statics of the stand-in: no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test begins a fresh scene with nothing saved, and reads what the player sees and hears.</summary>
public abstract class SceneTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	protected SceneTest() {
		Engine.NewScene();
		PlayerPrefs.DeleteAll();
		Application.platform = RuntimePlatform.WindowsPlayer;
		Console.SetOut(output);
	}

	public void Dispose() {
		Console.SetOut(console);
	}

	/// <summary>The lines written since the last call, the scripts' own prints left out.</summary>
	protected string[] Seen() {
		string[] lines = output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).Where(l => l.Contains(": ")).ToArray();
		output.GetStringBuilder().Clear();
		return lines;
	}

	protected static GameObject Animated(string name, string clip) {
		var o = new GameObject(name);
		o.AddComponent<Animation>().clip = new AnimationClip { name = clip, length = 0.25f };
		return o;
	}

	/// <summary>Each texture field of the script gets a placeholder named after it, as in the scene.</summary>
	protected static T Textured<T>(GameObject o) where T : MonoBehaviour, new() {
		T script = o.AddComponent<T>();
		foreach (var field in typeof(T).GetFields().Where(f => f.FieldType == typeof(Texture2D)))
			field.SetValue(script, new Texture2D { name = field.Name });
		return script;
	}

	protected static string Shown(GameObject icon) {
		return icon.GetComponent<GUITexture>().texture?.name;
	}
}
