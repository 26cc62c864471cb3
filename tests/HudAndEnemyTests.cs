/*
 * Tests the in-level HUD and the enemies: pausing with Escape and the two pause buttons, saving a
 * level's time as its high score, and an enemy chase that restarts the level. Finish completes a
 * level by putting the player on Mission0 and then Mission1, one frame each.
 */
using UnityEngine;
using Xunit;

public class HudAndEnemyTests : Game {

	[Fact]
	public void EscapePausesTheLevelPlayResumesItAndMainMenuLeavesIt () {
		// Play's own frame plus 49 makes fifty frames, shown as Time: 1.00.
		Play("Level01.03", "run 49");
		Assert.True(Drawn("Time: 1.00"));
		// Forward input stays held through the pause, so the unchanged position below shows that
		// paused frames do not move the player.
		Type("axis Vertical 1", "hold Escape", "run 1", "release Escape");
		float z = Player.position.z;
		Type("run 50");
		Assert.True(Drawn("Time: 1.00"));
		Assert.Equal(z, Player.position.z);
		// The pause button at (562, 10) resumes play: time and position advance again and the
		// paused labels are gone.
		Type("click 562 10", "run 51");
		Assert.True(Drawn("Time: 2.00"));
		Assert.True(Player.position.z > z);
		Assert.False(Drawn("[PLAY]"));
		// The pause button at (562, 30) leads to the main menu.
		Type("hold Escape", "run 1", "release Escape", "click 562 30", "run 1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	static void Finish (string level) {
		Play(level, "run 49");
		Player.position = Find("Mission0").transform.position;
		Type("run 1");
		Player.position = Find("Mission1").transform.position;
		Type("run 1");
	}

	[Fact]
	public void TheEndOfTheLevelSavesTheTimeAndTheMenuShowsIt () {
		Finish("Level01.03");
		Type("axis Vertical 1", "run 101");
		Assert.True(Drawn("Time: 1.02\n Total time points: "));
		// Once the level has ended, held forward input no longer moves the player off Mission1.
		Assert.Equal(Find("Mission1").transform.position, Player.position);
		Type("run 101");
		Assert.Contains("\n Well done!", Host.drawn[0]);
		Type("run 101", "run 1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(1.02f, PlayerPrefs.GetFloat("High Score 1"), 4);
		Assert.True(Drawn("[Play Level (Tutorial) \nHigh Score: " + PlayerPrefs.GetFloat("High Score 1") + "]"));
	}

	[Fact]
	public void TheHighScoreIsKeptWhenSlowerAndReplacedWhenFasterUnderEachLevelsOwnKey () {
		// The preset 0.5 is faster than the level's 1.02, so it must stay; the preset 1000 is
		// slower, so it must be replaced.
		PlayerPrefs.SetFloat("High Score 1", 0.5f);
		PlayerPrefs.SetFloat("High Score 2", 1000f);
		Finish("Level01.03");
		Type("run 310");
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("High Score 1"));
		Finish("Level01.04");
		Type("run 310");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(1.02f, PlayerPrefs.GetFloat("High Score 2"), 4);
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("High Score 1"));
	}

	[Fact]
	public void AnEnemyThatSeesThePlayerChasesItAndTheLevelStartsOver () {
		Play("Level01.03", "run 49");
		Assert.NotEqual(new Vector3(30, 1, -5), Find("Enemy0").transform.position);
		// This point is inside the pen, in the enemies' sight.
		Player.position = new Vector3(25, 1, -3);
		Type("run 120");
		Assert.Matches("^Time: [0-9.]+YOU LOST. TIME TO REPEAT!$", Host.drawn[0]);
		// The player stays frozen while the loss message shows; 100 frames later the level has
		// reloaded with the player back at the origin.
		Assert.Equal(new Vector3(25, 1, -3), Player.position);
		Type("run 100");
		Assert.Equal(new Vector3(0, 1, 0), Player.position);
		Assert.DoesNotContain("YOU LOST", Host.drawn[0]);
	}

	[Fact]
	public void TheGroupFollowsOneEnemysSightingAlongTheShortestRoute () {
		Play("Level01.03");
		Find("Enemy0").transform.position = new Vector3(24, 1, 6);
		Find("Enemy1").GetComponent<Enemy_AI>().GoToSpecificTarget(Find("Node1"));
		// Outside the pen, the player is seen through its opening by Enemy0 and hidden by the wall from Enemy1;
		// the node nearest the player is Node0, at the pen's other corner from Enemy1
		Player.position = new Vector3(16, 1, -5);
		Type("run 80");
		// From Node2 the shortest way to Node0 passes Node4, on the diagonal
		Assert.InRange(Find("Enemy1").transform.rotation.eulerAngles.y, 215f, 235f);
	}
}
