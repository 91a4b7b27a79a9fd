/*
 * Exercises the coin store: the confirmation for every pack, a successful purchase and how it
 * changes the server and local balances, the not-enough-coins toast, the back key, and a purchase
 * the server refuses. Wallet calls prepare or change balances on the server side. Assertions
 * compare the player's server record with the store labels and PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class StoreTests : GameTest {

	[Fact]
	public void EachPackAsksForConfirmationAndYesBuysItAtTheNewBalance()
	{
		// The level reward raises the balance to 250, enough for the 89-coin pack but then not for
		// the 169-coin one.
		WalletApi.Player player = Returning (id => Wallet.LevelComplete (id, 150, 3));
		Play ("tap Main_StoreBtn", "wait 1");
		Assert.Equal (new[] { "StoreScreen" }, Showing ());
		Assert.Equal ("250", Text ("StoreCoinPanel"));

		string[] packs = { "5 SPINS/49 COINS", "10 SPINS/89 COINS", "20 SPINS/169 COINS", "1 HINTS/49 COINS", "3 HINTS/129 COINS", "5 HINTS/199 COINS" };
		// Buttons 1 to 6 map to packs[0] to packs[5]; tapping StoreCloseBtn while the confirmation
		// is open must not leave the store, and StoreNoBtn then dismisses only the confirmation.
		for (int i = 1; i <= 6; i++) {
			Play ("tap StoreBtn_" + i + "_Tap", "wait 1", "tap StoreCloseBtn", "wait 1");
			Assert.Equal (new[] { "StoreScreen", "StoreConfirm" }, Showing ());
			Assert.Equal (packs [i - 1], Text ("StoreConfirmValueText") + "/" + Text ("StoreConfirmPriceText"));
			Play ("tap StoreNoBtn", "wait 1");
			Assert.Equal (new[] { "StoreScreen" }, Showing ());
		}

		Play ("tap StoreBtn_2_Tap", "wait 1", "tap StoreYesBtn", "wait 1");
		Assert.Equal (new[] { "StoreScreen", "StoreResponse" }, Showing ());
		Assert.Equal ("Purchase successful: 10 spins added.", Text ("StoreResponseMessage"));
		// Pack 2 costs 89 coins, so 250 − 89 = 161, and spins rise by 10 to 13, meaning the player
		// started with 3.
		Assert.Equal (new[] { 161, 13 }, new[] { player.Coins, player.Spins });

		Play ("tap StoreOKBtn", "wait 1");
		Assert.Equal (new[] { "StoreScreen" }, Showing ());
		Assert.Equal ("161", Text ("StoreCoinPanel"));
		Play ("tap StoreBtn_3_Tap", "wait 1");
		// At 161 coins the 169-coin pack is turned down with a toast and no confirmation screen.
		Assert.True (Logged ("You don't have enough coins!"));
		Assert.Equal (new[] { "StoreScreen" }, Showing ());
		Play ("tap StoreCloseBtn", "wait 1");
		Assert.Equal (new[] { "ProfileGM", "MainScreen" }, Showing ());
		Assert.Equal ("161", Text ("UserCoin"));
		Assert.Empty (Errors ());
	}

	[Fact]
	public void TooFewCoinsToastsAndTheBackKeyReturns()
	{
		StartSignedUp ();
		Play ("tap Main_StoreBtn", "wait 1", "tap StoreBtn_6_Tap", "wait 1");
		// On Android the toast shows up in the log as a Toast.makeText call with duration 0.
		Assert.True (Logged ("Android: android.widget.Toast.makeText(com.unity3d.player.UnityPlayer.currentActivity.getApplicationContext, You don't have enough coins!, 0)"));
		Assert.Equal (new[] { "StoreScreen" }, Showing ());

		Play ("back", "wait 1");
		Assert.Equal (new[] { "ProfileGM", "MainScreen" }, Showing ());
	}

	[Fact]
	public void APurchaseTheServerRefusesShowsItsMessageAndChangesNothing()
	{
		WalletApi.Player player = Wallet.FindByEmail (StartSignedUp ());
		Play ("tap Main_StoreBtn", "wait 1");
		// This server-side purchase leaves the player 40 coins, below pack 1's 49-coin price,
		// while the game still holds 100.
		Wallet.Buy (player.Id, 1, 60, 1, out _, out _);

		Play ("tap StoreBtn_1_Tap", "wait 1", "tap StoreYesBtn", "wait 1");
		Assert.Equal (new[] { "StoreScreen", "StoreResponse" }, Showing ());
		Assert.Equal ("You don't have enough coins to buy this pack.", Text ("StoreResponseMessage"));
		Assert.Equal (new[] { 40, 3 }, new[] { player.Coins, player.Spins });
		// The refusal must leave the local copies alone: user_coin stays 100 and total_spin stays
		// 3.
		Assert.Equal (new[] { 100, 3 }, new[] { PlayerPrefs.GetInt ("user_coin"), PlayerPrefs.GetInt ("total_spin") });
	}
}
