// Stand-in for the game's wallet server: the players and their wallets, kept in memory.
using System.Globalization;

namespace WalletApi;

/// <summary>What a new player's wallet starts with and what a level gives (section "Wallet" of appsettings.json).</summary>
public class WalletSettings
{
    public int StartCoins { get; set; } = 100;
    public int StartSpins { get; set; } = 3;
    public int StartHints { get; set; } = 3;
    public int ObjCoin { get; set; } = 10;
    public int LevelTime { get; set; } = 90;
}

public class Player
{
    public int Id { get; init; }
    public string Email { get; init; } = "";
    public string Name { get; set; } = "";
    public string ProfilePic { get; set; } = "";
    public string AccountType { get; set; } = "";
    public int Coins { get; set; }
    public int Spins { get; set; }
    public int Hints { get; set; }

    /// <summary>The coins' worth at 100 coins to 1.00, e.g. "1.25".</summary>
    public string Money => (Coins / 100m).ToString("0.00", CultureInfo.InvariantCulture);
}

/// <summary>The server's players; a singleton service. Every change happens under one lock.</summary>
public class Wallet(WalletSettings settings)
{
    readonly object gate = new();
    readonly List<Player> players = new();

    public WalletSettings Settings => settings;

    public Player? FindByEmail(string email)
    {
        lock (gate) return players.Find(p => string.Equals(p.Email, email, StringComparison.OrdinalIgnoreCase));
    }

    public Player? FindById(int id)
    {
        lock (gate) return players.Find(p => p.Id == id);
    }

    public IReadOnlyList<Player> All()
    {
        lock (gate) return players.ToList();
    }

    /// <summary>Finds the player by email or creates one with the starting wallet; stores the name, picture and account type sent.</summary>
    public Player SignUp(string email, string name, string picture, string accountType, out bool created)
    {
        lock (gate)
        {
            var p = players.Find(x => string.Equals(x.Email, email, StringComparison.OrdinalIgnoreCase));
            created = p == null;
            if (p == null)
            {
                p = new Player { Id = players.Count + 1, Email = email, Coins = settings.StartCoins, Spins = settings.StartSpins, Hints = settings.StartHints };
                players.Add(p);
            }
            if (name != "") p.Name = name;
            if (picture != "") p.ProfilePic = picture;
            if (accountType != "") p.AccountType = accountType;
            return p;
        }
    }

    public Player? LevelComplete(int id, int rewardCoin, int currentHint)
    {
        lock (gate)
        {
            var p = players.Find(x => x.Id == id);
            if (p == null) return null;
            p.Coins += rewardCoin;
            p.Hints = currentHint;
            return p;
        }
    }

    public Player? Spin(int id, int remainSpin, int rewardCoin)
    {
        lock (gate)
        {
            var p = players.Find(x => x.Id == id);
            if (p == null) return null;
            p.Spins = remainSpin;
            p.Coins += rewardCoin;
            return p;
        }
    }

    /// <summary>Buys a pack: type 0 adds spins, type 1 hints. Returns false with the reason when refused.</summary>
    public bool Buy(int id, int value, int price, int type, out Player? player, out string message)
    {
        lock (gate)
        {
            player = players.Find(x => x.Id == id);
            if (player == null) { message = "Unknown user."; return false; }
            if (type != 0 && type != 1) { message = "Unknown purchase type."; return false; }
            if (player.Coins < price) { message = "You don't have enough coins to buy this pack."; return false; }
            player.Coins -= price;
            if (type == 0) player.Spins += value; else player.Hints += value;
            message = $"Purchase successful: {value} {(type == 0 ? "spins" : "hints")} added.";
            return true;
        }
    }
}
