/*
 * Covers start-up from the loading screen through sign-in to the main screen, for new, returning,
 * refused and unknown players and for a lost network. Before Start, tests set up the wallet
 * server, the network reachability or PlayerPrefs. They then compare shown screens, text fields,
 * stored prefs and logged toasts with the wallet's records.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest {

	[Fact]
	public void NewPlayerSignsUpAndSeesTheWallet()
	{
		Start ();
		// Before sign-in, only the PluginGM panel is shown.
		Assert.Equal (new[] { "PluginGM" }, Showing ());

		Play ("signin google Ann ann.new@example.com", "wait 1");

		Assert.Contains ("MainScreen", Showing ());
		Assert.Contains ("ProfileGM", Showing ());
		Assert.DoesNotContain ("PluginGM", Showing ());
		WalletApi.Player player = Wallet.FindByEmail ("ann.new@example.com");
		Assert.Equal (player.Coins.ToString (), Text ("UserCoin"));
		Assert.Equal ("Ann", Text ("UserName"));
		// The server's id is saved under user_id, and a later start reads it back, as
		// UnknownPlayerIsRefused relies on.
		Assert.Equal (player.Id, PlayerPrefs.GetInt ("user_id"));
		// The new player must be registered without a plain request to the signup endpoint
		// appearing in SentPlain.
		Assert.DoesNotContain ("/Wallet_API/applications/signup", SentPlain ());
		Assert.Empty (Errors ());
	}

	[Fact]
	public void WithoutNetworkTheGameToastsAndWaits()
	{
		// With no reachability the game toasts and stays on the loading screen; once reachability
		// returns, four seconds is enough for it to retry and show PluginGM.
		EngineHost.SetReachability (NetworkReachability.NotReachable);
		Start ();
		Assert.True (Logged ("Please check your Internet Connection.!"));
		Assert.Equal (new[] { "LoadingScreenMain" }, Showing ());

		EngineHost.SetReachability (NetworkReachability.ReachableViaLocalAreaNetwork);
		Play ("wait 4");
		Assert.Equal (new[] { "PluginGM" }, Showing ());
	}

	[Fact]
	public void RefusedSignUpKeepsTheSignInPanel()
	{
		Start ();
		// SignIn with an empty email lets the server refuse the sign-up, and the sign-in panel
		// must stay up.
		APIHelper.GetInstance.SignIn ("google", "Ann", "", "");
		Play ("wait 1");

		Assert.True (Logged ("Could not sign in"));
		Assert.Equal (new[] { "PluginGM" }, Showing ());
	}

	[Fact]
	public void ReturningPlayerOpensWithTheServersWallet()
	{
		// LevelComplete changes the server balance before the game reads it, so the prefs and the
		// label must take the server's coins.
		WalletApi.Player player = Returning (id => Wallet.LevelComplete (id, 25, 3));

		Assert.Contains ("MainScreen", Showing ());
		Assert.Equal (player.Coins, PlayerPrefs.GetInt ("user_coin"));
		Assert.Equal (player.Coins.ToString (), Text ("UserCoin"));
	}

	[Fact]
	public void AnErrorPageFromTheServerIsToastedAsAFailedSignIn()
	{
		// Unavailable makes the server answer with an error page, which must surface as the same
		// toast as a refusal and leave nothing in Errors.
		Returning (id => Unavailable = true);

		Assert.True (Logged ("Could not sign in"));
		Assert.DoesNotContain ("LoadingScreenMain", Showing ());
		Assert.Empty (Errors ());
	}

	[Fact]
	public void UnknownPlayerIsRefused()
	{
		// An id the server doesn't know, stored as if from an earlier session, must be refused
		// rather than opening the main screen.
		PlayerPrefs.SetInt ("user_id", 9999);
		PlayerPrefs.SetString ("user_name", "Ghost");
		Start ();

		Assert.True (Logged ("Could not sign in"));
		Assert.DoesNotContain ("MainScreen", Showing ());
	}
}
