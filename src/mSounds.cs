using UnityEngine;

public class mSounds : MonoBehaviour {
	public Texture2D soundTextEn;
	public Texture2D soundTextDis;
	public GUITexture soundGUI;
	public object enableSounds;
	public AudioSource sounds;
	// Use this for initialization
	public void Start () {	
	}
	
	// Update is called once per frame
	public void Update () {
		// The int is boxed, so the check below compares against a boxed 1.
		enableSounds = PlayerPrefs.GetInt("Sounds");
		if (System.Object.Equals(enableSounds, 1)){
			soundGUI.GetComponent<GUITexture>().texture = soundTextEn;
		}else{
			soundGUI.GetComponent<GUITexture>().texture = soundTextDis;
		}
	}
	
	public void OnMouseDown(){
		// Any nonzero value counts as on here, while Update shows the on icon only for exactly 1.
		if (System.Convert.ToBoolean(enableSounds)){
			soundGUI.GetComponent<GUITexture>().texture = soundTextDis;
			PlayerPrefs.SetInt("Sounds",0);
		}else{
			soundGUI.GetComponent<GUITexture>().texture = soundTextEn;
			PlayerPrefs.SetInt("Sounds",1);
		}
	}
}
