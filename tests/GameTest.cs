using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using UnityEngine;
using WalletApi;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh in the example's scene, against one wallet server on this
/// machine that the game's fixed host is pointed at through HTTP_PROXY and HTTPS_PROXY.
/// </summary>
public abstract class GameTest {

	static WebApplication server;
	static readonly List<string> logs = new List<string> ();
	static int players;

	/// <summary>
	/// While true, the server answers every request with an error page, as when it is down.
	/// </summary>
	protected static bool Unavailable;

	static readonly List<string> plain = new List<string> ();

	protected static Wallet Wallet {
		get { return server.Services.GetRequiredService<Wallet> (); }
	}

	protected GameTest()
	{
		if (server == null) {
			string certificate = System.IO.Path.Combine (AppContext.BaseDirectory, "wallet-api.pem");
			server = WalletServer.Build (new string[] { "--urls", "http://127.0.0.1:0", "--Logging:LogLevel:Default=Warning", "--CertFile=" + certificate });
			server.Use (async (context, next) => {
				if (!context.Request.IsHttps) {
					plain.Add (context.Request.Path);
				}
				if (Unavailable) {
					context.Response.StatusCode = 503;
					await context.Response.WriteAsync ("<html><body>Service Unavailable</body></html>");
				} else {
					await next (context);
				}
			});
			server.StartAsync ().GetAwaiter ().GetResult ();
			Environment.SetEnvironmentVariable ("HTTP_PROXY", server.Urls.First ());
			Environment.SetEnvironmentVariable ("HTTPS_PROXY", server.Urls.First ());
			Environment.SetEnvironmentVariable ("DEVICE_CA_CERT", certificate);
			Application.logMessageReceived += (condition, stackTrace, type) => logs.Add (type + ": " + condition);
		}
		EngineHost.ResetScene ();
		EngineHost.ClearPrefs ();
		EngineHost.SetRandomSeed (1);
		UserProfile.isSlider = false;
		Unavailable = false;
		plain.Clear ();
		logs.Clear ();
	}

	/// <summary>
	/// Builds the scene and lets the game start, as the example does.
	/// </summary>
	protected static void Start()
	{
		GameScene.Build ();
		EngineHost.RunSeconds (1f);
	}

	/// <summary>
	/// Starts the game and signs a new player up; returns the player's email.
	/// </summary>
	protected static string StartSignedUp()
	{
		Start ();
		string email = "player" + (++players) + "@example.com";
		Play ("signin google Ann " + email, "wait 1");
		return email;
	}

	/// <summary>
	/// Signs a new player up and opens the level from the level picker, as a player who has a star
	/// in the level before it; returns the player's email.
	/// </summary>
	protected static string OpenLevel(int level)
	{
		string email = StartSignedUp ();
		PlayerPrefs.SetInt ("whichLevel", level - 1);
		if (level > 1) {
			PlayerPrefs.SetInt ("GlobalStar" + (level - 2), 1);
		}
		Play ("tap Main_PlayBtn", "wait 1", "tap Level_" + ((level - 1) % 10 + 1), "wait 1");
		Assert.Contains ("PlayArea", Showing ());
		return email;
	}

	/// <summary>
	/// Opens the level that plays SmallGame_n.
	/// </summary>
	protected static string OpenGame(int n)
	{
		return OpenLevel (System.Array.IndexOf (Levels.Games, n) + 1);
	}

	/// <summary>
	/// The level-complete screen shows and the server has paid the level's coins.
	/// </summary>
	protected static void AssertWon(string email)
	{
		Play ("wait 2");
		Assert.Contains ("LevelComplete", Showing ());
		Assert.Equal (Wallet.Settings.StartCoins + Wallet.Settings.ObjCoin, Wallet.FindByEmail (email).Coins);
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

	protected static void Play(params string[] lines)
	{
		foreach (string line in lines) {
			Assert.Equal ("", Commands.Run (line));
		}
	}

	protected static string Text(string name)
	{
		return GameScene.Named (name).GetComponentInChildren<UnityEngine.UI.Text> ().text;
	}

	protected static List<string> Showing()
	{
		return GameScene.Showing ();
	}

	/// <summary>
	/// The paths the server was sent over plain HTTP.
	/// </summary>
	protected static List<string> SentPlain()
	{
		return plain;
	}

	protected static bool Logged(string part)
	{
		return Count (part) > 0;
	}

	protected static int Count(string part)
	{
		return logs.Count (line => line.Contains (part));
	}

	protected static IEnumerable<string> Errors()
	{
		return logs.Where (line => line.StartsWith ("Exception") || line.StartsWith ("Error"));
	}
}
