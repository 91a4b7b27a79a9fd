/*
 * Holds a static instance that the constructor sets only while empty; LevelCompleteFun passes
 * level completion to HelperClass and then activates the main loading screen.
 */
using UnityEngine;

public class LevelCompleteCallScript : MonoBehaviour {
	
	public static  LevelCompleteCallScript GetInstance { get {   return _instance; } }
	public LevelCompleteCallScript(){  if (_instance == null) { _instance = this; }   }
	private static LevelCompleteCallScript _instance = new LevelCompleteCallScript();
	// Use this for initialization
	public void OnEnable () {
		
	}

	public void LevelCompleteFun () {
		HelperClass.GetInstance .LevelCompleteFunCall ();
		HelperClass.GetInstance .LoadingScreenMain.SetActive(true);
	}
}
