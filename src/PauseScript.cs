using UnityEngine;

public class PauseScript : MonoBehaviour {
	
	public GameObject MainPanel;	//панель выполняющаяся
	public GameObject IngamePanel;	//панель в игре , выдвигается
	public GameObject Cam;
	/// <summary>
	/// Mirrors GameState: 1 running, 2 paused.
	/// </summary>
	public int pauseState;			//состояние игры

	public void Awake(){
	}

	public void Start () {
		PlayerPrefs.SetInt("GameState", 1);
	}
	
	public void Update () 
	{
		//если нажали escape
		if (Input.GetKeyDown(KeyCode.Escape)){
			pauseGame();
		}
	
		// Read after the Escape check, so Escape sees the previous frame's state and does not
		// reopen panels while already paused.
		pauseState = PlayerPrefs.GetInt("GameState");  //получили состояние
	}

	/// <summary>
	/// Same steps as pauseGame, for callers outside the key handler.
	/// </summary>
	public void CallPause(){
		if (pauseState != 2){
			MainPanel.SetActive(true);
			IngamePanel.SetActive(false);
		}
		PlayerPrefs.SetInt("GameState", 2);		//задаем состояние
	}

	/// <summary>
	/// Pauses the game.
	/// </summary>
	public void pauseGame(){	//пауза
		if (pauseState != 2){	//если
			MainPanel.SetActive(true);	//покажем основную панель
			IngamePanel.SetActive(false);	//скроем панель в игре
		}
		PlayerPrefs.SetInt("GameState", 2);		//задаем состояние
	}

	/// <summary>
	/// Resume this instance.
	/// </summary>
	public void Resume(){
			PlayerPrefs.SetInt("GameState", 1);
	}
}
