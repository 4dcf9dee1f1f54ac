/*
 * Shows the sound-effects icon from the "Sounds" preference every frame, and a click flips the
 * stored value between 0 and 1.
 */
using UnityEngine;

public class mSounds : MonoBehaviour {
	public Texture2D soundTextEn;
	public Texture2D soundTextDis;
	public GUITexture soundGUI;
	public int enableSounds;
	public AudioSource sounds;
	// Use this for initialization
	public void Start () {	
	}
	
	// Update is called once per frame
	public void Update () {
		enableSounds = PlayerPrefs.GetInt("Sounds");
		if (enableSounds == 1){
			soundGUI.GetComponent<GUITexture>().texture = soundTextEn;
		}else{
			soundGUI.GetComponent<GUITexture>().texture = soundTextDis;
		}
	}
	
	public void OnMouseDown(){
		// A stored value other than 0 or 1 shows the disabled icon, but a click still stores 0.
		if (enableSounds != 0){
			soundGUI.GetComponent<GUITexture>().texture = soundTextDis;
			PlayerPrefs.SetInt("Sounds",0);
		}else{
			soundGUI.GetComponent<GUITexture>().texture = soundTextEn;
			PlayerPrefs.SetInt("Sounds",1);
		}
	}
}
