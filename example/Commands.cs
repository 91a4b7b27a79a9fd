/*
 * Runs one text command against the game and returns its reply: an empty string on success, the
 * Help text when the word count is wrong or the command is unknown, or "no object NAME" when a
 * name can't be found. Run splits the line and dispatches on its first word. The pointer commands
 * tap, hold, swipe and drag all go through Press, which looks up the target with GameScene.Named,
 * puts the pointer down at its position, runs a command-specific action and then lifts it. Swipe
 * and drag use Move, which spreads the pointer's path over MoveFrames engine steps.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's commands, one a line: each feeds the engine input and frames as a player's finger,
/// back key or wait would, and returns what it has to say.
/// </summary>
public static class Commands {

	public const string Help = "tap NAME | drag NAME TARGET | swipe NAME DX DY | hold NAME SECONDS | type NAME TEXT | back | wait SECONDS | signin TYPE NAME EMAIL [PICTURE_URL] | show [NAME] | quit";

	const int MoveFrames = 10;

	public static string Run(string line)
	{
		// RemoveEmptyEntries drops the gaps that runs of spaces would leave, so "type Box a  b"
		// types "a b".
		string[] words = line.Trim ().Split (' ', System.StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return "";
		}
		switch (words [0]) {
		case "tap":
			// For tap, the action is one extra step, so the press spans three steps: down, the
			// action's step, and up.
			return Press (words, 2, (from) => EngineHost.Step ());
		case "hold":
			// SECONDS is parsed with the invariant culture, so "1.5" is accepted and "1,5" is not.
			return Press (words, 3, (from) => EngineHost.RunSeconds (Number (words [2])));
		case "swipe":
			// DX and DY are offsets from the target's position, so "swipe X 0 100" ends 100 units
			// above it.
			return Press (words, 4, (from) => Move (from, from + new Vector3 (Number (words [2]), Number (words [3]), 0)));
		case "drag":
			// The lambda dereferences the TARGET lookup without a null check, so a missing TARGET
			// must be caught here. The check only applies with exactly three words, because Press
			// returns Help for any other count before the lambda could run.
			if (words.Length == 3 && GameScene.Named (words [2]) == null) {
				return "no object " + words [2];
			}
			return Press (words, 3, (from) => Move (from, GameScene.Named (words [2]).transform.position));
		case "type":
			if (words.Length < 2 || GameScene.Named (words [1]) == null) {
				return "no object " + (words.Length < 2 ? "" : words [1]);
			}
			// Every word after the name becomes the text, so "type NAME" with nothing after it
			// types an empty string.
			EngineHost.TypeText (GameScene.Named (words [1]), string.Join (" ", words.Skip (2)));
			EngineHost.Step ();
			return "";
		case "back":
			// The back key is held for one step and released on the next.
			EngineHost.SetBackKey (true);
			EngineHost.Step ();
			EngineHost.SetBackKey (false);
			EngineHost.Step ();
			return "";
		case "wait":
			if (words.Length != 2) {
				return Help;
			}
			EngineHost.RunSeconds (Number (words [1]));
			return "";
		case "signin":
			if (words.Length < 4) {
				return Help;
			}
			if (APIHelper.GetInstance == null || !APIHelper.GetInstance.gameObject.activeInHierarchy) {
				return "the sign-in panel is not showing";
			}
			APIHelper.GetInstance.SignIn (words [1], words [2], words [3], words.Length > 4 ? words [4] : "");
			EngineHost.Step ();
			return "";
		case "show":
			// Without a name, show lists the screens that are showing. With a name, it describes
			// that one object.
			return words.Length == 1 ? "showing: " + string.Join (", ", GameScene.Showing ()) : Show (words [1]);
		case "quit":
			PlayerPrefs.Save ();
			return "saved";
		}
		return Help;
	}

	/// <summary>
	/// Puts the finger down on the named object in one frame, lets `during` run, then lifts it in
	/// the next frame.
	/// </summary>
	static string Press(string[] words, int count, System.Action<Vector3> during)
	{
		// The count must match exactly, so extra words give Help rather than being ignored.
		if (words.Length != count) {
			return Help;
		}
		GameObject target = GameScene.Named (words [1]);
		if (target == null) {
			return "no object " + words [1];
		}
		Vector3 from = target.transform.position;
		EngineHost.PointerDown (from);
		EngineHost.Step ();
		during (from);
		EngineHost.PointerUp ();
		EngineHost.Step ();
		return "";
	}

	static void Move(Vector3 from, Vector3 to)
	{
		// Counting from 1 means the first move is already a tenth of the way along and the last
		// lands exactly on `to`. For example, going from (0,0) to (100,0) moves through x = 10,
		// 20, …, 100 in ten steps.
		for (int i = 1; i <= MoveFrames; i++) {
			EngineHost.PointerMove (from + (to - from) * ((float)i / MoveFrames));
			EngineHost.Step ();
		}
	}

	static string Show(string name)
	{
		GameObject target = GameScene.Named (name);
		if (target == null) {
			return "no object " + name;
		}
		// Text is searched on the target and its children. The other components are read from the
		// target alone, and an Image's sprite wins over a SpriteRenderer's.
		Text text = target.GetComponentInChildren<Text> ();
		InputField field = target.GetComponent<InputField> ();
		Image image = target.GetComponent<Image> ();
		SpriteRenderer renderer = target.GetComponent<SpriteRenderer> ();
		Sprite sprite = image != null ? image.sprite : renderer != null ? renderer.sprite : null;
		return name + " active=" + target.activeInHierarchy
			+ (text != null ? " text=\"" + text.text + "\"" : "")
			+ (field != null ? " input=\"" + field.text + "\"" : "")
			+ (image != null ? " color=" + image.color : "")
			+ (image != null || renderer != null ? " sprite=\"" + (sprite == null ? "" : sprite.name) + "\"" : "")
			+ " position=" + target.transform.position
			+ " scale=" + target.transform.localScale
			+ " rotation=" + target.transform.eulerAngles.z.ToString ("0.##", CultureInfo.InvariantCulture);
	}

	static float Number(string word)
	{
		return float.Parse (word, CultureInfo.InvariantCulture);
	}
}
