using UnityEngine;
using System.Collections;

/// <summary>
/// Options button of the main menu: hides itself, play and quit, then shows the options menu.
/// </summary>
public class MainOpt : MonoBehaviour {
	
	
	public GameObject playGame;						//создаем возможность работы с моделью играть
	public GameObject optGame;						//создаем возможность работы с моделью настроек
	public GameObject quitGame;						//создаем возможность работы с моделью выйти
	public GameObject soundBut;						//создаем возможность работы со звуком
	
	public GameObject optionsMain;					//главное меню настроек
	
	public GameObject blurEffectObj;				//эффект затухания (прозрачности)
	
	public Animation anim;							//задаем аниматор
	
	/// <summary>
	/// Starts this instance.
	/// </summary>
	public void Start (){
		// GameState 1 is the running state; PauseScript uses 2 for paused.
		PlayerPrefs.SetInt("GameState", 1);
		// The default clip length of this object's animation sets every wait below.
		anim = GetComponent<Animation>();  //получили ссылку на анимацию
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	public void Update (){
	}
	
	/// <summary>
	/// Raises the mouse down event.
	/// </summary>
	public void OnMouseDown(){
		PlayerPrefs.SetInt("GameState", 1);
		StartCoroutine(OptHide());
	}
	
	/// <summary>
	/// Hides the options button.
	/// </summary>
	/// <returns>The hide.</returns>
	public IEnumerator OptHide (){
		soundBut.GetComponent<AudioSource>().Play();
		anim.Play("optoff");
		yield return new WaitForSeconds(anim.clip.length);
		print("Animation Done");
		StartCoroutine(PlayHide());
	}
	
	/// <summary>
	/// Hides the play button.
	/// </summary>
	/// <returns>The hide.</returns>
	public IEnumerator PlayHide () {
		// Plays each button's default clip rather than a named one.
		playGame.GetComponent<Animation>().Play();
		yield return new WaitForSeconds(anim.clip.length);
		print ("Animation 2 Done");
		StartCoroutine(QuitHide());
	}
	
	/// <summary>
	/// Quits the hide.
	/// </summary>
	/// <returns>The hide.</returns>
	public IEnumerator QuitHide () {
		quitGame.GetComponent<Animation>().Play();
		yield return new WaitForSeconds(anim.clip.length);
		print ("Animation 3 Done");
				
		// Blur comes on only after the last button is hidden and before options slide in.
		blurEffectObj.SetActive(true);
		StartCoroutine(ShowOpt());		
	}
	
	/// <summary>
	/// Shows the opt.
	/// </summary>
	/// <returns>The opt.</returns>
	public IEnumerator ShowOpt () {
		optionsMain.SetActive(true);
		optionsMain.GetComponent<Animation>().Play("om");
		optionsMain.GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(anim.clip.length);
		print ("Animation 4 Done");
	}
}
