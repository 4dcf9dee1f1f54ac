/*
 * Hard-difficulty button of a three-button group. A click stores 3 in the "ChessStr" preference
 * and shows this button on and the other two off. Start restores the textures of all three buttons
 * from the stored value.
 */
using UnityEngine;

public class hardScr : MonoBehaviour {
	public int chess_strength;
	
	public GameObject easyBut;
	public GameObject normBut;
	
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
		chess_strength = PlayerPrefs.GetInt("ChessStr");
		// Only 0 (easy), 1 (normal) and 3 (hard) are handled. Any other value, such as 2, leaves
		// the textures as set in the scene.
		if (chess_strength == 0){
			GetComponent<GUITexture>().texture = hardOff;
			easyBut.GetComponent<GUITexture>().texture = easyOn;
			normBut.GetComponent<GUITexture>().texture = normOff;
		}
		if (chess_strength == 1){
			GetComponent<GUITexture>().texture = hardOff;
			easyBut.GetComponent<GUITexture>().texture = easyOff;
			normBut.GetComponent<GUITexture>().texture = normOn;
		}
		if (chess_strength == 3){
			GetComponent<GUITexture>().texture = hardOn;
			easyBut.GetComponent<GUITexture>().texture = easyOff;
			normBut.GetComponent<GUITexture>().texture = normOff;
		}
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
		PlayerPrefs.SetInt("ChessStr", 3);
		GetComponent<GUITexture>().texture = hardOn;
		easyBut.GetComponent<GUITexture>().texture = easyOff;
		normBut.GetComponent<GUITexture>().texture = normOff;
	}
}
