/*
 * Drives an external chess engine through files on Windows. Start looks for the engine executable,
 * and Update runs a polling state machine: it writes a position request, launches a helper
 * process, waits for marker files, then reads the engine's move from a result file. Other objects
 * supply requests through SetRequestFEN and SetDeepLevel, and results and availability go to the
 * object named "Script2" through SendMessage. CraftyStatus moves 0 → 8 → 15 → 22 → 27 → 0, and any
 * failure sets CraftyAccessible false and reports "NO".
 */
using UnityEngine;
using System.Diagnostics;


 [System.Serializable]
public class CraftyCall : MonoBehaviour {
	
	
	public string Name = "Crafty chess engine linking script";
	
	public bool CraftyAccessible;
	public string CraftyFile = "";
	public string CraftyPath = "";	// CraftyFile without "crafty.exe"
	public string CraftyExe = "";		// CraftyFile without path
	
	public string Request_FEN = "";
	public string Answer = "";
	/// <summary>
	/// Only 0 accepts a new request; 8, 15, 22 and 27 are the in-progress steps that Update
	/// handles.
	/// </summary>
	public int CraftyStatus;			// 0 - ready   else - check files
	public int CraftyStN = 3;
	public float CraftyTimeout;		// time when the current request started
	
	public Process pCrafty = new Process();	

	
	public void Start () {
		
		CraftyAccessible = false;
		// Only Windows platforms that are not web builds are tried. A built player uses an empty
		// prefix, so the path is relative to the working directory. The editor uses the project
		// folder, which is dataPath before "Assets", plus standalone\Windows\.
		if ((Application.platform.ToString().IndexOf("Windows") >=0 )&&(Application.platform.ToString().IndexOf("Web") <0 )){
			string PathInStandalone = Application.dataPath;
			if (Application.platform.ToString().IndexOf("WindowsEditor") <0 ) PathInStandalone = "";
				else PathInStandalone = PathInStandalone.Substring(0,PathInStandalone.LastIndexOf("Assets")) + "standalone\\Windows\\";
			CraftyFile = PathInStandalone + "crafty_engine\\crafty-22.0-win32.exe";
			CraftyAccessible = System.IO.File.Exists (CraftyFile);
		}
		if (CraftyAccessible){
			// Splits at the last backslash: "D:\p\crafty_engine\e.exe" gives CraftyPath
			// "D:\p\crafty_engine\" and CraftyExe "e.exe".
			int i = CraftyFile.LastIndexOf("\\");
			if (i >= 0) CraftyPath = CraftyFile.Substring(0,i+1); else CraftyPath = "";
			if (CraftyPath .Length >= CraftyFile .Length) CraftyExe = CraftyFile; else  CraftyExe = CraftyFile .Substring(CraftyPath .Length);
			pCrafty = null;
		}
		LetNow3D ();
	}

	

	public void Update () {
		
		if (CraftyAccessible) {
			// Any step that lasts over 60 seconds disables the engine, and nothing in this file
			// sets CraftyAccessible back to true after Start.
			if ((CraftyStatus >0 )&&(Time.time - CraftyTimeout> 60)) {
				CraftyAccessible = false;
				LetNow3D ();
			}
			if ((CraftyStatus == 0) && (Request_FEN .Length >0)) {
				// Marker files left from an earlier run are deleted so they are not read as
				// results of this request.
				if (System.IO.File.Exists(CraftyPath + "return0.txt")) System.IO.File.Delete(CraftyPath + "return0.txt");
				if (System.IO.File.Exists(CraftyPath + "return1.txt")) System.IO.File.Delete(CraftyPath + "return1.txt");
				if (System.IO.File.Exists(CraftyPath + "return2.txt")) System.IO.File.Delete(CraftyPath + "return2.txt");
				if (System.IO.File.Exists(CraftyPath + "input.txt")) System.IO.File.Delete(CraftyPath + "input.txt");
			CraftyStatus = 8;
			CraftyTimeout = Time.time;
			}
			if (CraftyStatus == 8) {
				// input.txt is Crafty.ini with three lines appended; with CraftyStN 3 the first
				// line is "st  3".
				System.IO.File.Copy(CraftyPath + "Crafty.ini", CraftyPath + "input.txt", true);
				System.IO.StreamWriter FInput = new System.IO.StreamWriter(CraftyPath + "input.txt", true);
				if (FInput == null) {
					CraftyAccessible = false;
					LetNow3D ();
				}
				else {
					FInput.Write("st  "+ CraftyStN .ToString() +"\n");
					FInput.Write("setboard " + Request_FEN + "\n");
					FInput.Write("go\n");
					FInput.Close();
					
					// Create the process to call crafty
					
					pCrafty = new System.Diagnostics.Process();
					
					// CraftyCall.exe runs the engine so that no console window appears.
					
					pCrafty.StartInfo.CreateNoWindow = true;
      				pCrafty.StartInfo.FileName = CraftyPath + "CraftyCall.exe";
					pCrafty.StartInfo.Arguments = CraftyExe;
      				pCrafty.StartInfo.UseShellExecute = false;
					pCrafty.Start();
					
					if (pCrafty == null) {
							CraftyAccessible = false;
							LetNow3D ();
					}
					else CraftyStatus =15;
				}
				// Cleared on both paths so the same position is not sent again.
				Request_FEN = "";
				Answer = "";
				
			}
			
			if (CraftyStatus == 15) {
				// return0.txt means failure, return1.txt means the engine has started, and
				// return2.txt (checked below) means it has finished.
				if (System.IO.File.Exists(CraftyPath + "return0.txt")) {
					CraftyAccessible = false;
					LetNow3D ();
				}
				else if (System.IO.File.Exists(CraftyPath + "return1.txt")) CraftyStatus =22;
			}
			if ((CraftyStatus == 22)&&(System.IO.File.Exists(CraftyPath + "return2.txt"))) CraftyStatus = 27;
			if (CraftyStatus == 27) {
				System.IO.StreamReader FResult = new System.IO.StreamReader(CraftyPath + "game.001");
				if (FResult == null) {
					CraftyAccessible = false;
					LetNow3D ();
				}
				else {
 					string Record = "";
					// Stops at the end of the file or at the first empty line, so Answer keeps the
					// last non-empty line before that point.
					while (true) {
						Record = FResult.ReadLine ();
						if ((Record == null) || (Record .Length==0))  break;
						else  Answer = Record;
					}
					FResult.Close();
					Answer = Answer.Replace(" ","");
					if (Answer .Length >0) {
						GetComponent<TextMesh>().text = Answer;
						GameObject.Find("Script2").SendMessage("EngineAnswer","Crafty: " + Answer);
					}
				}
				// Returns to idle even when Answer is empty.
				CraftyStatus =0;
			}
			

		
		} else CraftyStatus = 0;

		// The process object is disposed once idle, freeing its handle; the process itself is not
		// waited on here.
		if ((CraftyStatus == 0)&&(pCrafty != null )) { pCrafty.Dispose(); pCrafty = null; }
	}
	
	public void LetNow3D(){
		GameObject.Find("Script2").SendMessage("CraftyAccess",(CraftyAccessible == false)?"NO":"YES");
	}
	
	public void SetDeepLevel(string strength){
		// "4" gives CraftyStN 3; text that is not a number makes Convert.ToInt32 throw.
		CraftyStN = System.Convert.ToInt32(strength) -1;
	}

	public void SetRequestFEN(string FENs){
		// Update picks this up on a later frame, once CraftyStatus is 0.
		Request_FEN = FENs;
	}

	
}
