using UnityEngine;

public class normScr : MonoBehaviour {
	public int chess_strength;
	
	public GameObject easyBut;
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
		chess_strength = PlayerPrefs.GetInt("ChessStr");
	}
	

	/// <summary>
	/// Raises the mouse down event.
	/// </summary>
	public void OnMouseDown(){
		// Normal is stored as 1 and clears the other two buttons.
		PlayerPrefs.SetInt("ChessStr", 1);
		GetComponent<GUITexture>().texture = normOn;
		easyBut.GetComponent<GUITexture>().texture = easyOff;
		hardBut.GetComponent<GUITexture>().texture = hardOff;
	}
}
