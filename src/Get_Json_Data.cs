/// <summary>
/// The sign-up answer: the wallet fields of a game-open answer and the signed-up user.
/// </summary>
[System.Serializable]
public class Get_Json_Data : Get_Json_Game_Open
{
	public User user;
}
