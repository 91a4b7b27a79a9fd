/*
 * Checks level 40 by tapping each of 15 buttons as many times as its text shows. An extra tap on
 * button 1 must leave its count at 0.
 */
using Xunit;

public class SmallGame_40Tests : GameTest {

	[Fact]
	public void CountingEveryButtonDownToZeroWins()
	{
		string email = OpenGame (40);
		for (int i = 1; i <= 15; i++) {
			for (int n = int.Parse (Text ("S40_Text" + i)); n > 0; n--) {
				Play ("tap S40_Button" + i);
			}
			if (i == 1) {
				Play ("tap S40_Button1");
				Assert.Equal ("0", Text ("S40_Text1"));
			}
		}
		AssertWon (email);
		Assert.Empty (Errors ());
	}
}
