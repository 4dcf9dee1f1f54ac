using UnityEngine;

public class mainResume : MonoBehaviour {
	public GameObject resGame;			//продолжить игру
	public GameObject MainPanel;		//панель выполняющаяся
	public GameObject PauseBut;			//панель в игре , выдвигается
	/// <summary>
	/// Static, so the last instance to run Start sets it for all.
	/// </summary>
	public static PauseScript pauseScript;

	// Use this for initialization
	public void Start () {
		pauseScript = (PauseScript)PauseBut.GetComponent(typeof(PauseScript));
	}
	
	// Update is called once per frame
	public void Update () {
	}

	/// <summary>
	/// Resume only resets GameState; the panel must be hidden here.
	/// </summary>
	public void CallResume(){
		pauseScript.Resume();
		MainPanel.SetActive(false);
	}
}
