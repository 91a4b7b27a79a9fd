using UnityEngine;
using Xunit;

public class BonusWheelTests : GameTest {

	/// <summary>
	/// Spins the wheel and reads what it paid: coins, spins.
	/// </summary>
	static int[] Spin()
	{
		// The wait lets the wheel stop and show its payout before the delta text is read.
		Play ("tap SpinnerButton", "wait 7");
		// The delta reads as a signed count and a word, as in "+5 Coins"; any other word is taken
		// as spins.
		string[] won = Text ("CoinsDeltaText").Split (' ');
		int count = int.Parse (won [0].TrimStart ('+'));
		return won [1] == "Coins" ? new[] { count, 0 } : new[] { 0, count };
	}

	[Fact]
	public void FromTheMainMenuASpinPaysAndClosingSavesTheServersWallet()
	{
		WalletApi.Player player = Wallet.FindByEmail (StartSignedUp ());
		Play ("tap Main_SpinnerButton", "wait 1");
		Assert.Equal (new[] { "BonusScreen" }, Showing ());
		Assert.Equal (new[] { "3", "1.00", "100" }, new[] { Text ("BonusSpin"), Text ("BonusRupee"), Text ("CurrentCoinsText") });

		int[] won = Spin ();
		// The screen opened with 3 spins and the spin used one, so 2 plus any spins won.
		Assert.Equal ((2 + won [1]).ToString (), Text ("BonusSpin"));
		Assert.Equal ((100 + won [0]).ToString (), Text ("CurrentCoinsText"));

		Play ("tap SpinnerCloseButton", "wait 1");
		Assert.Equal (new[] { "ProfileGM", "MainScreen" }, Showing ());
		// The server's player is read only after closing, which the test name ties to the save.
		Assert.Equal (100 + won [0], player.Coins);
		Assert.Equal (2 + won [1], player.Spins);
		Assert.Equal (player.Coins.ToString (), Text ("UserCoin"));
		Assert.Equal (player.Spins, PlayerPrefs.GetInt ("total_spin"));
		Assert.Empty (Errors ());
	}

	[Fact]
	public void ClosingWithoutSpinningJustReturns()
	{
		WalletApi.Player player = Wallet.FindByEmail (StartSignedUp ());
		Play ("tap Main_SpinnerButton", "wait 1");
		// This changes the server's wallet while the screen is open; closing without a spin must
		// neither pull in these 5 coins nor spend a spin.
		Wallet.LevelComplete (player.Id, 5, 3);

		Play ("tap SpinnerCloseButton", "wait 1");
		Assert.Equal (new[] { "ProfileGM", "MainScreen" }, Showing ());
		Assert.Equal (100, PlayerPrefs.GetInt ("user_coin"));
		Assert.Equal (3, player.Spins);
	}

	[Fact]
	public void FromTheLevelPickerTheSpinsRunOutAndClosingReturnsThere()
	{
		// The player starts with one spin on the server.
		WalletApi.Player player = Returning (id => Wallet.Spin (id, 1, 0));
		Play ("tap Main_PlayBtn", "wait 1", "tap Level_Bonus_Btn", "wait 1");
		Assert.Equal (new[] { "BonusScreen" }, Showing ());
		int coins = 0;
		// At most 10 spins, so a wheel that keeps paying spins cannot hang the test.
		for (int i = 0; i < 10 && Text ("BonusSpin") != "0"; i++) {
			coins += Spin () [0];
		}
		Assert.Equal ("0", Text ("BonusSpin"));
		Assert.False (GameScene.Named ("SpinnerButton").GetComponent<BoxCollider2D> ().enabled);
		// With no spins left the collider is off, so a tap must leave the wheel's angle unchanged.
		float angle = GameScene.Named ("Circle").transform.eulerAngles.z;
		Play ("tap SpinnerButton", "wait 7");
		Assert.Equal (angle, GameScene.Named ("Circle").transform.eulerAngles.z);

		Play ("tap SpinnerCloseButton", "wait 1");
		Assert.Equal (new[] { "LevelScreen" }, Showing ());
		Assert.Equal (0, player.Spins);
		Assert.Equal (100 + coins, player.Coins);
		Assert.Equal (player.Coins, PlayerPrefs.GetInt ("user_coin"));
	}
}
