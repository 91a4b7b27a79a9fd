using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The menu tests' base: counts log lines, starts returning players and shuts the profile slider
/// (a static that a new start of the game would reset) after each test.
/// </summary>
public abstract class MenuTest : GameTest, IDisposable {

	static readonly List<string> lines = new List<string> ();

	static MenuTest()
	{
		Application.logMessageReceived += (condition, stackTrace, type) => lines.Add (condition);
	}

	protected MenuTest()
	{
		lines.Clear ();
	}

	public void Dispose()
	{
		UserProfile.isSlider = false;
	}

	protected static int Count(string part)
	{
		return lines.Count (line => line.Contains (part));
	}

	/// <summary>
	/// Signs a new player up, lets the server change the wallet, and starts the game again as that
	/// returning player; returns the server's player.
	/// </summary>
	protected static WalletApi.Player Returning(Action<int> change)
	{
		WalletApi.Player player = Wallet.FindByEmail (StartSignedUp ());
		change (player.Id);
		EngineHost.ResetScene ();
		Start ();
		return player;
	}
}
