using UnityEngine;

[AddComponentMenu("ToC/Controller/Dungeon")]
public class DungeonController : MonoBehaviour {
	public LevelDifficulty[] levels;
	public int currentLevel;

	/// <summary>
	/// Moves to the next level; the last level stays once reached.
	/// </summary>
	public void IncreaseLevelDifficulty() {
		if(currentLevel < levels.Length - 1) {
			currentLevel++;
		}
	}
}
