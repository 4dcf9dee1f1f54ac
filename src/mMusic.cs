/*
 * Mutes or unmutes the object named "Music" every frame from the "Music" preference. A missing key
 * reads as 0, so music is muted until a click stores 1.
 */
using UnityEngine;

public class mMusic : MonoBehaviour {
	public Texture2D musicTextEn;
	public Texture2D musicTextDis;
	public GUITexture musicGUI;
	public int enableMusic;
	public AudioSource music;
	// Use this for initialization
	public void Start () {
		// The lookup runs once, so the object must already exist when Start runs.
		music = (AudioSource)GameObject.Find("Music").GetComponent(typeof(AudioSource));
	}
	
	// Update is called once per frame
	public void Update () {
		enableMusic = PlayerPrefs.GetInt("Music");
		if (enableMusic == 1){
			music.GetComponent<AudioSource>().mute = false;
			musicGUI.GetComponent<GUITexture>().texture = musicTextEn;
		}else{
			music.GetComponent<AudioSource>().mute = true;
			musicGUI.GetComponent<GUITexture>().texture = musicTextDis;
		}
	}
	
	public void OnMouseDown(){
		if (enableMusic == 1){
			musicGUI.GetComponent<GUITexture>().texture = musicTextDis;
			PlayerPrefs.SetInt("Music", 0);
			
		}else{
			musicGUI.GetComponent<GUITexture>().texture = musicTextEn;
			PlayerPrefs.SetInt("Music", 1);
		}
	}
}
