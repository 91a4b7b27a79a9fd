/// <summary>
/// Holds the server's game-open answer in serializable public fields, each read back through a
/// getter; Get_Json_Data inherits these wallet fields and adds the user.
/// </summary>
[System.Serializable]
public class Get_Json_Game_Open
{
	public int Success;
	public int wallet_status;
	public int obj_coin;
	public int level_time;
	public int user_coin;
	public int user_hint;
	public int user_spin;
	/// <summary>
	/// Money is kept as text, unlike the integer coin, hint and spin counts.
	/// </summary>
	public string user_money;
	public string message;

	public int getSuccess()
	{
		return Success;
	}

	public int getObjCoin()
	{
		return obj_coin;
	}

	public int getLevelTime()
	{
		return level_time;
	}

	public int getUserCoin()
	{
		return user_coin;
	}

	public int getUserHint()
	{
		return user_hint;
	}

	public int getUserSpin()
	{
		return user_spin;
	}

	public string getUserMoney()
	{
		return user_money;
	}

	public string getMessage()
	{
		return message;
	}
}
