using System.Linq;
using Xunit;

public class PartTests : SceneTest {
	[Fact]
	public void ProportionValuePicksEachValueByItsProportion() {
		ProportionValue<int>[] values = { ProportionValue.Create(0.2f, 1), ProportionValue.Create(0.8f, 0) };
		// Expected is 20000 × 0.2 = 4000, with a standard deviation of about 57, so ±400 is about
		// seven deviations.
		int ones = Enumerable.Range(0, 20000).Count(i => ProportionValue.ChooseByRandom(values) == 1);
		Assert.InRange(ones, 3600, 4400);
	}

	[Fact]
	public void DungeonGoesUpOneLevelPerRunAndStaysOnTheLast() {
		DungeonController dungeon = Find("Dungeon").GetComponent<DungeonController>();
		StartRun();
		Assert.Equal(1, dungeon.currentLevel);
		Game.GameState = GameState.Running;
		Game.GameState = GameState.Running;
		Assert.Equal(2, dungeon.currentLevel);
	}
}
