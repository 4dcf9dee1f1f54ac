using UnityEngine;

[System.Serializable]
public class newGame : MonoBehaviour {

	public bool NewGameFlag = true;

	public GameObject MainPanel;

	public GameObject PauseBut;

	/// <summary>
	/// Static, so every newGame instance shares one reference; the last Start to run decides which
	/// PauseScript all of them call.
	/// </summary>
	public static PauseScript pauseScript;

	// Use this for initialization
	public void Start () {

		pauseScript = PauseBut.GetComponent<PauseScript>();
		

	}
	
	// Update is called once per frame
	public void Update () {
	
	}

	public void CallNewGame (){ // New Game Button Function 



		pauseScript.Resume ();

		// Stored as an int because PlayerPrefs has no bool type: 1 when NewGameFlag is true, 0
		// when false.
		PlayerPrefs.SetInt ("NewGameFlag", NewGameFlag?1:0);

		MainPanel.SetActive (false);

	}



}
