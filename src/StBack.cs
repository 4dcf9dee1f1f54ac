using UnityEngine;

public class StBack : MonoBehaviour {
	public bool TakeBackFlag = true;
	// Use this for initialization
	public void Start () {
	}
	
	// Update is called once per frame
	public void Update () {
	
	}

	public void Resume(){
	}

	public void CallSB(){
		// The flag is saved as 1 or 0.
		PlayerPrefs.SetInt("TakeBackFlag", (TakeBackFlag == true)? 1 : 0);
	}
}
