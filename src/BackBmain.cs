using UnityEngine;
using System.Collections;

/// <summary>
/// Back button of the options menu: hides it, then brings back play, options and quit in that
/// order.
/// </summary>
public class BackBmain : MonoBehaviour {

	public GameObject playGame;						//создаем возможность работы с моделью играть
	public GameObject optGame;						//создаем возможность работы с моделью настроек
	public GameObject quitGame;						//создаем возможность работы с моделью выйти
	public GameObject soundBut;						//создаем возможность работы со звуком
	
	public GameObject optionsMain;					//главное меню настроек
	
	public GameObject blurEffectObj;				//эффект затухания (прозрачности)
	
	public Animation anim;							//задаем аниматор
	
	
	// Use this for initialization
	/// <summary>
	/// Starts this instance.
	/// </summary>
	public void Start () {
		// Every wait below uses this default clip length, not the length of the clip actually
		// played.
		anim = optionsMain.GetComponent<Animation>();  //получили ссылку на анимацию
	}
	
	// Update is called once per frame
	public void Update () {
	}
	
	/// <summary>
	/// Raises the mouse down event.
	/// </summary>
	public void OnMouseDown(){
		StartCoroutine(HideOpt());
	}
	
	/// <summary>
	/// Hides the opt.
	/// </summary>
	/// <returns>The opt.</returns>
	public IEnumerator HideOpt() {
		optionsMain.GetComponent<Animation>().Play("om1");
		optionsMain.GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(anim.clip.length);
		print("Animation Done");
		StartCoroutine(ShowPlay());
	}
	
	/// <summary>
	/// Shows the play.
	/// </summary>
	/// <returns>The play.</returns>
	public IEnumerator ShowPlay (){
		// Blur goes off before the buttons come back; MainOpt turns it on.
		blurEffectObj.SetActive(false);
		optionsMain.SetActive(false);
		playGame.GetComponent<Animation>().Play("m2");
		yield return new WaitForSeconds(anim.clip.length);
		print ("Animation 2 Done");
		// Each step starts the next only after its wait, so the buttons appear one after another.
		StartCoroutine(ShowOpt());
	}
	
	/// <summary>
	/// Shows the quit.
	/// </summary>
	/// <returns>The quit.</returns>
	public IEnumerator ShowQuit (){
		quitGame.GetComponent<Animation>().Play("q2");
		yield return new WaitForSeconds(anim.clip.length);
		print ("Animation 3 Done");
	}
	
	/// <summary>
	/// Shows the opt.
	/// </summary>
	/// <returns>The opt.</returns>
	public IEnumerator ShowOpt (){
		optGame.GetComponent<Animation>().Play("o2");
		yield return new WaitForSeconds(anim.clip.length);
		print ("Animation 4 Done");
				
		StartCoroutine(ShowQuit());
	}
}
