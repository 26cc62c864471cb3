/*
 * Tests player movement and the pieces of Level01.03: speed-up, jumps, slides, walls, wall runs,
 * ledge climbs, mouse look, missions, the window and the penny. The arms' material names show
 * which animation is playing.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Game {

	static Player_Controller Controller { get { return Find("Player").GetComponent<Player_Controller>(); } }

	static string Material (string name) {
		return Find(name).renderer.sharedMaterial.name;
	}

	[Fact]
	public void ThePlayerRunsFasterTheLongerItRunsJumpsAndSlides () {
		Play("Level01.03", "axis Vertical 1", "run 50");
		float first = Player.position.z;
		Type("run 50");
		// Covering over 1.1 times the first fifty frames' distance in the next fifty shows the
		// speed keeps rising.
		Assert.True(Player.position.z - first > first * 1.1f);
		Assert.StartsWith("run", Material("RightArm"));
		Type("axis Vertical 0", "run 1");
		Assert.Equal("idle0", Material("RightArm"));
		float stop = Player.position.z;
		Type("axis Vertical 1", "run 50");
		// After a stop the speed starts over, so fifty frames cover about the first distance
		// again, within 10%.
		Assert.InRange(Player.position.z - stop, first * 0.9f, first * 1.1f);
		Type("axis Vertical 0", "hold Jump", "run 2", "release Jump");
		Assert.True(Player.position.y > 1.5f);
		Assert.Equal("jump0", Material("RightArm"));
		Type("run 100", "hold Fire2", "run 10");
		Assert.True(Player.localScale.y < 1f);
		Assert.Equal("slide0", Material("RightArm"));
	}

	[Fact]
	public void APlainWallStopsThePlayerAndARunWallDoesNot () {
		Play("Level01.03", "axis Horizontal -1", "run 200");
		// The wall's face is at x -5.5 and the player is 0.5 wide, so the player stops near x
		// -5.25.
		Assert.InRange(Player.position.x, -5.5f, -4.5f);
		// At z 20 the RunWall, at x 2.75 to 3.25, lies across the path to the right.
		Player.position = new Vector3(0, 1, 20);
		Type("axis Horizontal 1", "run 100");
		Assert.True(Player.position.x > 5f);
	}

	[Fact]
	public void ThePlayerJumpsOnlyWhenGrounded () {
		Play("Level01.03", "run 20");
		Player.position = new Vector3(0, 10, 0);
		Type("hold Jump", "run 1");
		Assert.True(Player.position.y < 10f);
		Type("release Jump", "run 150", "hold Jump", "run 1");
		// After landing, one jump frame lifts the player from 1 to 1.5.
		Assert.Equal(1.5f, Player.position.y, 2);
	}

	[Fact]
	public void AnAirbornePlayerRunsOnTheWallUntilItLeavesTheTrigger () {
		Play("Level01.03");
		// (2, 1, 15) is inside the wall-run zone (x 1.5 to 4.5, z 10 to 40), beside the RunWall.
		Player.position = new Vector3(2, 1, 15);
		Type("run 20", "hold Jump", "run 2", "release Jump");
		Assert.True(Controller.runOnWall);
		Type("run 100");
		Assert.True(Player.position.y > 3f);
		// x 0 is outside the zone, so the wall run ends.
		Player.position = new Vector3(0, Player.position.y, 15);
		Type("run 1");
		Assert.False(Controller.runOnWall);
	}

	[Fact]
	public void TheWallIsNotRunWhenGroundedNorTwiceBeforeLanding () {
		Play("Level01.03");
		Player.position = new Vector3(2, 1, 15);
		Type("run 20");
		Assert.False(Controller.runOnWall);
		Type("hold Jump", "run 2", "release Jump", "run 20", "hold Jump", "run 1", "release Jump");
		Assert.False(Controller.runOnWall);
		Type("run 20");
		Assert.False(Controller.runOnWall);
		// After 400 frames the player has landed, so a wall run is allowed again.
		Type("run 400", "hold Jump", "run 2");
		Assert.True(Controller.runOnWall);
	}

	[Fact]
	public void ARisingPlayerClimbsOntoTheLedge () {
		Play("Level01.03");
		// z 59.4 is inside the climb zone, so a jump rises through it; the player ends 1 further
		// on at z 60.4, on the ledge's top at y 4.
		Player.position = new Vector3(0, 1, 59.4f);
		Type("run 20", "hold Jump", "run 3", "release Jump");
		Assert.StartsWith("climb", Material("LeftArm"));
		Type("run 60");
		Assert.Equal(4f, Player.position.y, 2);
		Assert.Equal(60.4f, Player.position.z, 2);
	}

	[Fact]
	public void AFallingPlayerDoesNotClimb () {
		Play("Level01.03");
		Player.position = new Vector3(0, 5, 59.4f);
		Type("run 100");
		Assert.Equal(1f, Player.position.y, 2);
		Assert.Equal(59.4f, Player.position.z, 2);
	}

	static float Pitch { get { return Find("Main Camera").transform.rotation.eulerAngles.x; } }

	[Fact]
	public void TheMouseTurnsThePlayerAndPitchesTheCamera () {
		Play("Level01.03", "axis Mouse X 0.5", "run 10");
		// 0.5 for 10 frames gives 20 degrees, which is 4 degrees per frame per unit of input;
		// Mouse Y 1 for 5 frames then pitches 20 degrees up, to 340.
		Assert.Equal(20f, Player.rotation.eulerAngles.y, 2);
		Type("axis Mouse X 0", "axis Mouse Y 1", "run 5");
		Assert.Equal(340f, Pitch, 2);
		Assert.Equal(20f, Player.rotation.eulerAngles.y, 2);
	}

	[Fact]
	public void ThePitchIsHeldWithinSixtyDegreesAndSmallMovementsAreIgnored () {
		Play("Level01.03", "axis Mouse Y 1", "run 30");
		// 30 frames at 4 degrees would reach 120 up, but the pitch is held at 60 up (300); then 40
		// frames down move 160 degrees from -60 and stop at +60.
		Assert.Equal(300f, Pitch, 2);
		Type("axis Mouse Y -1", "run 40");
		Assert.Equal(60f, Pitch, 2);
		Type("axis Mouse Y -0.1", "axis Mouse X 0.1", "run 20");
		Assert.Equal(60f, Pitch, 2);
		Assert.Equal(0f, Player.rotation.eulerAngles.y, 2);
	}

	[Fact]
	public void ThePlayerStepsThroughTheMissionsToTheEndOfTheLevel () {
		Play("Level01.03");
		Assert.Equal("mission0", Material("MissionText"));
		// Only the current mission's trigger is active: Mission1 turns on once Mission0 is
		// reached, and Mission0 turns off.
		Assert.False(Find("Mission1").activeInHierarchy);
		Player.position = Find("Mission0").transform.position;
		Type("run 1");
		Assert.Equal("mission1", Material("MissionText"));
		Assert.False(Find("Mission0").activeInHierarchy);
		Assert.False(Find("Main Camera").GetComponent<GUI_Game>().endOfLevel);
		Player.position = Find("Mission1").transform.position;
		Type("run 1");
		Assert.Equal("mission2", Material("MissionText"));
		Assert.True(Find("Main Camera").GetComponent<GUI_Game>().endOfLevel);
	}

	[Fact]
	public void MissionsIgnoreObjectsNotTaggedPlayer () {
		Play("Level01.03");
		Find("Enemy0").transform.position = Find("Mission0").transform.position;
		Type("run 1");
		Assert.Equal("mission0", Material("MissionText"));
	}

	[Fact]
	public void TheWindowBreaksWhenThePlayerRunsThroughIt () {
		Play("Level01.03", "run 1");
		Assert.False(Find("Window").GetComponent<Animation>().IsPlaying("Break"));
		// Two units before the window at z 50, running forward.
		Player.position = new Vector3(0, 1, 48);
		Type("axis Vertical 1", "run 30");
		Assert.True(Find("Window").GetComponent<Animation>().IsPlaying("Break"));
	}

	[Fact]
	public void ThePennyTurnsATenthOfADegreeEachFrame () {
		Play("Level01.03", "run 10");
		// Play's frame plus 10 makes eleven frames at 0.1 degrees, 1.1 degrees in all.
		Assert.Equal(1.1f, Find("Penny").transform.rotation.eulerAngles.x, 3);
	}
}
