using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The level prefabs: one inactive object a mini-game, holding SmallGame_N and the objects it looks
/// up, in a start state from which it can be won. Each game's builder is a method SmallGame_N in a
/// file of its own; level k is the k-th in SmallGame order.
/// </summary>
public static partial class Levels {

	/// <summary>
	/// The mini-games in level order: SmallGame_2 to 9, then 13 to 40.
	/// </summary>
	public static readonly int[] Games = Enumerable.Range (2, 8).Concat (Enumerable.Range (13, 28)).ToArray ();

	public static GameObject[] Build()
	{
		GameObject[] levels = new GameObject[Games.Length];
		foreach (MethodInfo method in typeof(Levels).GetMethods (BindingFlags.Static | BindingFlags.NonPublic)) {
			if (method.Name.StartsWith ("SmallGame_")) {
				levels [System.Array.IndexOf (Games, int.Parse (method.Name.Substring ("SmallGame_".Length)))] = (GameObject)method.Invoke (null, null);
			}
		}
		return levels;
	}

	/// <summary>
	/// The inactive root of a level prefab, with its mini-game's script.
	/// </summary>
	static GameObject Prefab<T>(string name) where T : MonoBehaviour
	{
		GameObject root = GameScene.Obj (name, null);
		root.SetActive (false);
		root.AddComponent<T> ();
		return root;
	}

	/// <summary>
	/// A part of a level at a local spot.
	/// </summary>
	static GameObject Part(string name, GameObject parent, float x, float y)
	{
		GameObject part = GameScene.Obj (name, parent);
		part.transform.localPosition = new Vector3 (x, y, 0);
		return part;
	}

	static GameObject Collider(string name, GameObject parent, float x, float y)
	{
		GameObject part = Part (name, parent, x, y);
		part.AddComponent<BoxCollider2D> ();
		return part;
	}

	/// <summary>
	/// A UI button, with a Text child when it shows a text.
	/// </summary>
	static GameObject Button(string name, GameObject parent, float x, float y, string text = null)
	{
		GameObject part = Part (name, parent, x, y);
		part.AddComponent<UnityEngine.UI.Image> ();
		part.AddComponent<UnityEngine.UI.Button> ();
		if (text != null) {
			Label (name + "_Text", part, text);
		}
		return part;
	}

	static UnityEngine.UI.Text Label(string name, GameObject parent, string text)
	{
		UnityEngine.UI.Text label = GameScene.Obj (name, parent).AddComponent<UnityEngine.UI.Text> ();
		label.text = text;
		return label;
	}
}
