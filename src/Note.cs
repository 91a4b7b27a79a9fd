/*
 * Downloads text from ProfileHelper's NOTE_URL and shows it in the detail panel under the title
 * "Note", hiding the profile panel. getNote starts the coroutine, and if the request fails nothing
 * on screen changes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Note : MonoBehaviour {

	private static Note _instance = null;
	
	public static Note GetInstance
	{
		get {
			return _instance;
		}
		set {
			_instance = value;
		}
	}

	void OnEnable()
	{
		GetInstance = this;
	}

	void Update () {
	}

	public void getNote()
	{	
		StartCoroutine (getNoteThroughAPI ());
	}


	IEnumerator getNoteThroughAPI()
	{
		string URL = ProfileHelper.GetInstance.NOTE_URL;

		WWW www = new WWW(URL); //web address URL
		yield return www;

		if (www.isDone == true && string.IsNullOrEmpty (www.error)) {
			// Activated first, because GameObject.Find below returns only active objects, so any
			// target inside this panel depends on it.
			ProfileHelper.GetInstance.ProfileDetailGM.SetActive (true);
			GameObject.Find ("DetailTitle").GetComponent<Text> ().text = "Note";
			GameObject.Find ("Details").GetComponent<Text> ().text = ""+www.text;


			ProfileHelper.GetInstance.ProfileGM.SetActive (false);
		}
		www.Dispose ();
	}
}
