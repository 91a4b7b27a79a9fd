using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The level prefabs: one inactive object a mini-game, holding SmallGame_N and the objects it looks
/// up, in a start state from which it can be won. Each game's builder is a method SmallGame_N in a
/// file of its own; level k is the k-th in SmallGame order.
/// </summary>
public static partial class Levels {

	public static GameObject[] Build()
	{
		return typeof(Levels).GetMethods (BindingFlags.Static | BindingFlags.NonPublic)
			.Where (m => m.Name.StartsWith ("SmallGame_"))
			.OrderBy (m => int.Parse (m.Name.Substring ("SmallGame_".Length)))
			.Select (m => (GameObject)m.Invoke (null, null))
			.ToArray ();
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
}
