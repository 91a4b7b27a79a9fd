/*
 * Checks level 32 by sorting four rows of seven tiles, using only their x positions and taps on
 * tiles 1 to 6.
 */
using System.Linq;
using Xunit;

public class SmallGame_32Tests : GameTest {

	static float X(int r, int c)
	{
		return GameScene.Named ("S32_Button" + r + "_" + c).transform.position.x;
	}

	[Fact]
	public void SwappingTilesWithTheCentreTileSortsEachRowAndWins()
	{
		string email = OpenGame (32);
		for (int r = 1; r <= 4; r++) {
			// mid is the median x, the fourth of the seven sorted positions.
			float mid = Enumerable.Range (1, 7).Select (c => X (r, c)).OrderBy (x => x).ElementAt (3);
			for (int k = 1; k > 0;) {
				float x7 = X (r, 7);
				// A tile is misplaced when one of tiles 1 to 3 sits at or right of mid, or one of
				// tiles 4 to 6 sits at or left of it. It is tapped only when tile 7 is at mid or
				// on that tile's side. FirstOrDefault returning 0 ends the row.
				k = Enumerable.Range (1, 6).FirstOrDefault (c => (c <= 3 ? X (r, c) >= mid : X (r, c) <= mid) && (x7 == mid || x7 < mid == c <= 3));
				if (k > 0) {
					Assert.DoesNotContain ("LevelComplete", Showing ());
					Play ("tap S32_Button" + r + "_" + k);
				}
			}
		}
		AssertWon (email);
		Assert.Empty (Errors ());
	}
}
