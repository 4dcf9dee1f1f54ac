using UnityEngine;

public class CamLock : MonoBehaviour {

	public GUITexture lockGUI;
	
	public Texture2D lockOn;
	public Texture2D lockOff;
	
	public bool CamLocked;
	
	public Camera MainCamera;
	
	// Use this for initialization
	/// <summary>
	/// Starts this instance.
	/// </summary>
	public void Start () {
		// Alpha 90 of 255 keeps the lock icon semi-transparent.
		lockGUI.color = new Color32 (250, 255, 200, 90);
	}
	
	// Update is called once per frame
	public void Update () {
	}

	/// <summary>
	/// Raises the mouse down event.
	/// </summary>
	public void OnMouseDown(){
		// Only the icon and flag change here; MainCamera is not touched.
		if (CamLocked){
			lockGUI.GetComponent<GUITexture>().texture = lockOff;
			CamLocked = false;
		}else{
			lockGUI.GetComponent<GUITexture>().texture = lockOn;
			CamLocked = true;
		}
	}
	
}
