using UnityEngine;

/// <summary>
/// Easy writes ChessStr 0; normal writes 1, hard writes 3, and 2 is never used.
/// </summary>
public class easyScr : MonoBehaviour {
	public int chess_strength;
	
	public GameObject normBut;
	public GameObject hardBut;
	
	public Texture2D easyOn;
	public Texture2D easyOff;
	public Texture2D normOn;
	public Texture2D normOff;
	public Texture2D hardOn;
	public Texture2D hardOff;
	
	// Use this for initialization
	/// <summary>
	/// Starts this instance.
	/// </summary>
	public void Start () {
	}
	
	// Update is called once per frame
	/// <summary>
	/// Update this instance.
	/// </summary>
	public void Update () {
		// The saved level is read each frame but the button textures change only on click.
		chess_strength = PlayerPrefs.GetInt("ChessStr");
	}
	

	/// <summary>
	/// Raises the mouse down event.
	/// </summary>
	public void OnMouseDown(){
		PlayerPrefs.SetInt("ChessStr", 0);
		GetComponent<GUITexture>().texture = easyOn;
		normBut.GetComponent<GUITexture>().texture = normOff;
		hardBut.GetComponent<GUITexture>().texture = hardOff;
	}
}
