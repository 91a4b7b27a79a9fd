/// <summary>
/// The sign-up answer: the wallet fields of a game-open answer and the signed-up user.
/// </summary>
[System.Serializable]
public class Get_Json_Data : Get_Json_Game_Open
{
	public User user;

	public Get_Json_Data(int Success, int obj_coin, int level_time, int user_coin, int user_hint, int user_spin, string user_money, string message)
		: base(Success, 0, obj_coin, level_time, user_coin, user_hint, user_spin, user_money, message)
	{
	}
}
