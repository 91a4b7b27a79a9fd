[System.Serializable]
public class Get_Json_Data
{
	public int Success;
	public int obj_coin;
	public int level_time;
	public int user_coin;
	public int user_hint;
	public int user_spin;
	public string user_money;
	public string message;
	public User user;

	public Get_Json_Data(int Success, int obj_coin, int level_time, int user_coin, int user_hint, int user_spin, string user_money, string message)
	{
		this.Success = Success;
		this.obj_coin = obj_coin;
		this.level_time = level_time;
		this.user_coin = user_coin;
		this.user_hint = user_hint;
		this.user_spin = user_spin;
		this.user_money = user_money;
		this.message = message;
	}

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
