/*
 * Builds every scene in code and registers each builder in Host.scenes under the scene's name, so
 * loading that name runs it. The two menu scenes only make a camera that carries their GUI
 * component. Both level names share the Level builder, which lays out the ground, the player with
 * its camera, arms and animation frames, the walls, window, ledge, mission triggers and an enemy
 * pen with a patrol graph. Small helpers make cameras, boxes, art and numbered material lists, and
 * Level links the objects through public fields as it creates them.
 */
using System.Collections.Generic;
using UnityEngine;

// The scenes, built in code in place of the scene files, which are not written
public static class Scenes {

	/// <summary>
	/// Must run before any of these names is loaded; entries are written by key, so calling it
	/// again replaces the same builders.
	/// </summary>
	public static void Register () {
		Host.scenes["MainMenu"] = delegate { MainCamera().AddComponent<GUI_Main_Menu>(); };
		Host.scenes["About"] = delegate { MainCamera().AddComponent<GUI_About>(); };
		// The two level names share one builder, so both levels get the same layout.
		Host.scenes["Level01.03"] = Level;
		Host.scenes["Level01.04"] = Level;
	}

	/// <summary>
	/// Each call makes a new, separate camera; Level parents it to the player, while the menus
	/// leave it at the origin.
	/// </summary>
	static GameObject MainCamera () {
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		return camera;
	}

	/// <summary>
	/// Position and scale are local to parent, and with a null parent they are world values; e.g.
	/// Ground at y -0.5 with height 1 spans y -1 to 0, so its top is the floor at y 0. A trigger
	/// box is passed through, and Physics.RaycastAll skips it.
	/// </summary>
	static GameObject Box (string name, Transform parent, Vector3 position, Vector3 scale, bool isTrigger) {
		GameObject box = new GameObject(name);
		box.transform.parent = parent;
		box.transform.localPosition = position;
		box.transform.localScale = scale;
		box.AddComponent<BoxCollider>().isTrigger = isTrigger;
		return box;
	}

	/// <summary>
	/// The material is made from a name, and the tests read that name back to tell which frame is
	/// showing.
	/// </summary>
	static GameObject Art (string name, Transform parent, Vector3 position, string material) {
		GameObject art = new GameObject(name);
		art.transform.parent = parent;
		art.transform.localPosition = position;
		art.AddComponent<Renderer>().sharedMaterial = new Material(material);
		return art;
	}

	/// <summary>
	/// Names run from name0 to name(count-1), e.g. Frames("run", 4) gives run0 to run3; a count of
	/// 0 gives an empty list.
	/// </summary>
	static List<Material> Frames (string name, int count) {
		List<Material> frames = new List<Material>();
		for (int i = 0; i < count; i++) {
			frames.Add(new Material(name + i));
		}
		return frames;
	}

	// The player starts at the origin facing +z. Left: a plain wall. Right: the enemies' pen, open towards the player.
	// Ahead: a RunWall wall with its trigger at x = 3, the window, then the ledge with the missions and the penny on it.
	static void Level () {
		// At 200 by 200 centred on z 40, the ground spans x -100 to 100 and z -60 to 140.
		Box("Ground", null, new Vector3(0, -0.5f, 40), new Vector3(200, 1, 200), false);

		// A trigger, as on Unity's Ignore Raycast layer: the enemies' sight rays end at the player and do not hit it
		GameObject player = Box("Player", null, new Vector3(0, 1, 0), new Vector3(0.5f, 1, 0.5f), true);
		player.tag = "Player";
		// Size (1, 2, 1) times scale (0.5, 1, 0.5) gives a body 0.5 wide and 2 tall, so a player
		// centred at y 1 stands on the ground.
		player.GetComponent<BoxCollider>().size = new Vector3(1, 2, 1);
		player.AddComponent<Rigidbody>();
		Player_Controller controller = player.AddComponent<Player_Controller>();
		GameObject camera = MainCamera();
		camera.transform.parent = player.transform;
		// Puts the eye 0.8 above the player's centre, at y 1.8 when the player is standing.
		camera.transform.localPosition = new Vector3(0, 0.8f, 0);
		// Kept in g so the mission controller created below can be handed this same GUI.
		GUI_Game g = camera.AddComponent<GUI_Game>();
		camera.AddComponent<First_Person_Camera>().player = player.transform;
		// As children of the camera, the arms follow the view; both start on idle0.
		controller.leftArm = Art("LeftArm", camera.transform, new Vector3(-0.5f, -0.3f, 0.5f), "idle0");
		controller.rightArm = Art("RightArm", camera.transform, new Vector3(0.5f, -0.3f, 0.5f), "idle0");
		controller.runAnimation = Frames("run", 4);
		controller.jumpAnimation = Frames("jump", 1);
		controller.slideAnimation = Frames("slide", 1);
		controller.wallClimbAnimation = Frames("climb", 3);
		controller.idleAnimation = Frames("idle", 1);

		Box("Wall", null, new Vector3(-6, 2, 0), new Vector3(1, 4, 10), false);
		// The RunWall spans x 2.75 to 3.25 and z 10 to 40. Its trigger zone has the same centre
		// but is 3 wide, covering x 1.5 to 4.5 on both sides of the wall.
		Box("RunWall", null, new Vector3(3, 3, 25), new Vector3(0.5f, 6, 30), false).tag = "RunWall";
		Box("WallRunZone", null, new Vector3(3, 3, 25), new Vector3(3, 6, 30), true).AddComponent<Wall_Run>();

		// The window spans z 49.9 to 50.1 and is a trigger, so the player passes through it.
		GameObject window = Box("Window", null, new Vector3(0, 1.5f, 50), new Vector3(4, 3, 0.2f), true);
		window.AddComponent<Renderer>().sharedMaterial = new Material("glass");
		window.AddComponent<Animation>();
		window.AddComponent<BreakWindow>();

		// The ledge covers z 60 to 70 with its top at y 3. The climb zone lies along its near
		// face, at z 59 to 60 and y 2.2 to 3.5, and y = 4 is the height the player ends at after
		// climbing.
		Box("Ledge", null, new Vector3(0, 1.5f, 65), new Vector3(10, 3, 10), false);
		Box("ClimbZone", null, new Vector3(0, 2.85f, 59.5f), new Vector3(10, 1.3f, 1), true).AddComponent<Wall_Climb>().y = 4;
		Art("Penny", null, new Vector3(0, 4.5f, 68), "penny").AddComponent<Rotation_Penny_2>();

		GameObject missions = new GameObject("Missions");
		MissionControler controler = missions.AddComponent<MissionControler>();
		controler.g = g;
		controler.cameraText = Art("MissionText", camera.transform, new Vector3(0, 0.2f, 1), "mission0");
		controler.guiText = Frames("mission", 3);
		// The triggers are added to activeTrigger in mission order: the ledge front, the penny,
		// then behind the start.
		Vector3[] places = { new Vector3(0, 4, 63), new Vector3(0, 4, 68), new Vector3(0, 1, -10) };
		for (int i = 0; i < places.Length; i++) {
			GameObject trigger = Box("Mission" + i, missions.transform, places[i], new Vector3(4, 2, 1), true);
			trigger.AddComponent<MissionTrigger>();
			controler.activeTrigger.Add(trigger);
		}

		// The pen spans x 20 to 40 and z -10 to 10. Its west side is two walls covering z -10 to
		// -2 and 2 to 10, which leaves an opening from z -2 to 2 that faces the player.
		Box("PenNorth", null, new Vector3(30, 1.5f, 10), new Vector3(20, 3, 0.5f), false);
		Box("PenSouth", null, new Vector3(30, 1.5f, -10), new Vector3(20, 3, 0.5f), false);
		Box("PenEast", null, new Vector3(40, 1.5f, 0), new Vector3(0.5f, 3, 20), false);
		Box("PenWestSouth", null, new Vector3(20, 1.5f, -6), new Vector3(0.5f, 3, 8), false);
		Box("PenWestNorth", null, new Vector3(20, 1.5f, 6), new Vector3(0.5f, 3, 8), false);
		GameObject path = new GameObject("Path");
		List<GameObject> nodes = new List<GameObject>();
		// Node0 to Node3 are the pen's inner corners at x 24 or 36 and z -6 or 6, and Node4 is the
		// centre at (30, 1, 0). Path stays at the origin, so these local places are also world
		// places.
		foreach (Vector3 place in new[] { new Vector3(24, 1, -6), new Vector3(24, 1, 6), new Vector3(36, 1, 6), new Vector3(36, 1, -6), new Vector3(30, 1, 0) }) {
			GameObject node = new GameObject("Node" + nodes.Count);
			node.transform.parent = path.transform;
			node.transform.localPosition = place;
			node.AddComponent<Node>().connected_nodes = new List<GameObject>();
			nodes.Add(node);
		}
		// The links form the square 0-1-2-3 plus the diagonal 0-4-2 through the centre. Each link
		// is added in both directions, so the graph can be walked either way.
		foreach (int[] link in new[] { new[] { 0, 1 }, new[] { 1, 2 }, new[] { 2, 3 }, new[] { 3, 0 }, new[] { 0, 4 }, new[] { 4, 2 } }) {
			nodes[link[0]].GetComponent<Node>().connected_nodes.Add(nodes[link[1]]);
			nodes[link[1]].GetComponent<Node>().connected_nodes.Add(nodes[link[0]]);
		}
		GameObject enemies = new GameObject("Enemies");
		Vector3[] guards = { new Vector3(30, 1, -5), new Vector3(34, 1, 5) };
		for (int i = 0; i < guards.Length; i++) {
			// Unlike the player, enemies are solid boxes 1 wide and 2 tall, so sight rays can hit
			// them.
			GameObject enemy = Box("Enemy" + i, enemies.transform, guards[i], new Vector3(1, 1, 1), false);
			enemy.GetComponent<BoxCollider>().size = new Vector3(1, 2, 1);
			enemy.AddComponent<Rigidbody>();
			enemy.AddComponent<Renderer>().sharedMaterial = new Material("enemy");
			Enemy_AI ai = enemy.AddComponent<Enemy_AI>();
			ai.target = player;
			ai.path = path;
			ai.normalSpeed = 2;
		}
	}
}
