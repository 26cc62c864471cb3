/*
 * Moves an enemy each physics step, either straight at target while a ray reaches it unblocked, or
 * along a graph of Node waypoints that are the children of path. Waypoint routes are found by a
 * shortest-distance search from the node nearest this enemy. They are kept as a stack that is
 * popped one node at a time into temporaryTarget. Gaining or losing sight of the target reroutes
 * every enemy under the same parent. Movement is scaled by GUI_Game.timerOn.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Enemy_AI : MonoBehaviour {

	/// <summary>
	/// Nodes still to visit after temporaryTarget, with the next one on top.
	/// </summary>
	private Stack<Transform> pathToTemporaryTarget = new Stack<Transform>();
	public GameObject target, path;
	private GameObject temporaryTarget;
	private GUI_Game g;

	private Vector3 velocity = Vector3.zero;
	/// <summary>
	/// velocity is reset every step, so a fall moves 4.8 * deltaTime per step and does not speed
	/// up; at a 0.02 s step that is 0.096 units.
	/// </summary>
	private Vector3 gravity = new Vector3 (0.0f, -4.8f, 0.0f);
	public bool isGrounded = true;
	public float normalSpeed = 1f;
	private bool isFollowingRealTarget = false;


	// Use this for initialization
	void Start () {
		g = Camera.main.GetComponent<GUI_Game>();
	}

	void FixedUpdate () {

		velocity = Vector3.zero;
		CheckGravity();
		if (!GoToRealTarget()) {
			GoToTarget();
		}

		// Translate works in local space here, so the forward (0,0,1) part follows the facing set
		// by LookAt.
		transform.Translate(velocity);
	}


	bool GoToRealTarget () {

		bool hasRealTarget = true;

		// The ray is as long as the distance to the target, so only colliders between this enemy
		// and the target are collected.
		RaycastHit[] hitInfo = Physics.RaycastAll(transform.position, target.transform.position - transform.position, Vector3.Distance(transform.position, target.transform.position));
		foreach (RaycastHit eachHit in hitInfo) {
			// Hits on this enemy, its children or any fellow enemy under the same parent are
			// ignored, and any other collider blocks the view.
			if (eachHit.transform != transform && eachHit.transform.parent != transform &&  eachHit.transform.parent != transform.parent) {
				hasRealTarget = false;
				break;
			}
		}

		if (hasRealTarget) {
			transform.LookAt(target.transform);
			// With timerOn at 0 the step is zero, and at 0.2 the enemy moves at a fifth of
			// normalSpeed.
			velocity += Time.deltaTime * normalSpeed * g.timerOn * new Vector3(0, 0, 1f);

			// Under 1.5 units the level is marked lost, and under 1.0 the scene is reloaded.
			if (Vector3.Distance(target.transform.position, transform.position) < 1.5f) {
				g.lostLevel = true;
			}
			if (Vector3.Distance(target.transform.position, transform.position) < 1.0f) {
				Application.LoadLevel(Application.loadedLevelName);
			}


			// Runs only on the step when sight is gained: every enemy under the parent, this one
			// included, is routed to the node nearest the target.
			if (!isFollowingRealTarget) {

				//convert transforms to lists
				List<Transform> pathList = new List<Transform>();
				foreach (Transform eachPath in path.transform) {
					pathList.Add(eachPath);
				}

				//Finds the node closest to the target
				Transform startNode = pathList[0];
				{

					for (int i = 0; i < pathList.Count; i++) {
						if (Vector3.Distance(pathList[i].transform.position, target.transform.position) < Vector3.Distance(startNode.transform.position, target.transform.position)) {
							startNode = pathList[i];
						}
					}

					foreach (Transform eachAgent in transform.parent) {
						eachAgent.GetComponent<Enemy_AI>().GoToSpecificTarget(startNode.gameObject);
					}
					isFollowingRealTarget = true;
				}
			}
		}
		else {
			// Runs once when sight is lost, routing the group to the waypoint nearest the target's
			// current position.
			if (isFollowingRealTarget) {

				//convert transforms to lists
				List<Transform> pathList = new List<Transform>();
				foreach (Transform eachPath in path.transform) {
					pathList.Add(eachPath);
				}

				//Finds the node closest to the target
				Transform startNode = pathList[0];
				{

					for (int i = 0; i < pathList.Count; i++) {
						if (Vector3.Distance(pathList[i].transform.position, target.transform.position) < Vector3.Distance(startNode.transform.position, target.transform.position)) {
							startNode = pathList[i];
						}
					}

					foreach (Transform eachAgent in transform.parent) {
						eachAgent.GetComponent<Enemy_AI>().GoToSpecificTarget(startNode.gameObject);
					}
					isFollowingRealTarget = false;
				}
			}
		}

		return hasRealTarget;
	}


	/// <summary>
	/// Replaces this enemy's route with a shortest route from its nearest node to specificNode,
	/// which must be a child of path, since distances holds only those.
	/// </summary>
	public void GoToSpecificTarget (GameObject specificNode) {
		
		pathToTemporaryTarget.Clear();
		
		//BREADTH FIRST SEARCH FOR SHORTEST PATH TO SPECIFIC NODE

		List<Transform> thisPath = new List<Transform>();
		foreach (Transform eachPath in path.transform) {
			thisPath.Add(eachPath);
		}
		
		//Sets the closest to this agent to be first in BFS
		Transform firstNode = thisPath[0];
		{
			
			Dictionary<Transform, float> distances = new Dictionary<Transform, float>();
			for (int i = 0; i < thisPath.Count; i++) {
				distances.Add (thisPath[i], -1.0f); //distance is not calculated
				if (Vector3.Distance(thisPath[i].transform.position, transform.position) < Vector3.Distance(firstNode.transform.position, transform.position)) {
					firstNode = thisPath[i];
				}
			}
			
			Queue<Transform> exploreQ = new Queue<Transform>();
			exploreQ.Enqueue(firstNode);
			distances[firstNode] = 0;
			// A node is queued again whenever a shorter distance to it is found. When the queue
			// empties, each reachable node holds its least summed edge length from firstNode.
			while (exploreQ.Count != 0) {
				Transform p = exploreQ.Dequeue();
				Node exploreCheckpoint = p.GetComponent<Node>();
				
				foreach (GameObject eachGameObject in exploreCheckpoint.connected_nodes) {
					if ((distances[eachGameObject.transform] == -1.0) || (distances[eachGameObject.transform] > distances[p] +  Vector3.Distance(p.transform.position, eachGameObject.transform.position))) {
						distances[eachGameObject.transform] = distances[p] +  Vector3.Distance(p.transform.position, eachGameObject.transform.position);
						exploreQ.Enqueue(eachGameObject.transform); //BFS
					}
				}
			}
			
			//BACKTRACK TO SEE PATH
			{
				Transform current = specificNode.transform;
				
				// Walks back from the goal, stepping each time to the neighbour with the smallest
				// distance, and pushes as it goes. For route A-B-C from A, C is pushed and then B,
				// so B pops first.
				while (current != firstNode) {
					pathToTemporaryTarget.Push(current);
					Node explore = current.GetComponent<Node>();
					Transform next = explore.connected_nodes[0].transform;
					foreach (GameObject eachGameObject in explore.connected_nodes) {
						if (distances[eachGameObject.transform] < distances[next]) {
							next = eachGameObject.transform;
						}
					}
					current = next;
				}
			}
			
			// The enemy first heads to firstNode, and GoToTarget pops the rest as each one is
			// reached.
			temporaryTarget = firstNode.gameObject;
			
		}
	}


	void GoToTarget () {

		if (temporaryTarget == null) {
			if (path != null) {
				
				//convert transforms to lists
				List<Transform> pathList = new List<Transform>();
				foreach (Transform eachPath in path.transform) {
					pathList.Add(eachPath);
				}

				// Random.Range with ints excludes its upper bound, so with 5 nodes the index is 0
				// to 3.
				int randomEnd = Random.Range (0, pathList.Count - 1);


				//BREADTH FIRST SEARCH FOR SHORTEST PATH TO SPECIFIC NODE
				
				//Sets the closest to this agent to be first in BFS
				Transform firstNode = pathList[0];
				{
					
					Dictionary<Transform, float> distances = new Dictionary<Transform, float>();
					for (int i = 0; i < pathList.Count; i++) {
						distances.Add (pathList[i], -1.0f); //distance is not calculated
						if (Vector3.Distance(pathList[i].transform.position, transform.position) < Vector3.Distance(firstNode.transform.position, transform.position)) {
							firstNode = pathList[i];
						}
					}
					
					Queue<Transform> exploreQ = new Queue<Transform>();
					exploreQ.Enqueue(firstNode);
					distances[firstNode] = 0;
					while (exploreQ.Count != 0) {
						Transform p = exploreQ.Dequeue();
						Node exploreCheckpoint = p.GetComponent<Node>();
						
						foreach (GameObject eachGameObject in exploreCheckpoint.connected_nodes) {
							if ((distances[eachGameObject.transform] == -1.0) || (distances[eachGameObject.transform] > distances[p] +  Vector3.Distance(p.transform.position, eachGameObject.transform.position))) {
								distances[eachGameObject.transform] = distances[p] +  Vector3.Distance(p.transform.position, eachGameObject.transform.position);
								exploreQ.Enqueue(eachGameObject.transform); //BFS
							}
						}
					}
					
					//BACKTRACK TO SEE PATH
					{
						Transform current = pathList[randomEnd].transform;
						
						while (current != firstNode) {
							pathToTemporaryTarget.Push(current);
							Node explore = current.GetComponent<Node>();
							Transform next = explore.connected_nodes[0].transform;
							foreach (GameObject eachGameObject in explore.connected_nodes) {
								if (distances[eachGameObject.transform] < distances[next]) {
									next = eachGameObject.transform;
								}
							}
							current = next;
						}
					}
					
					temporaryTarget = firstNode.gameObject;
				}
			
			}
		}
		else {

			//GO TO ESTABLISHED PATH

			transform.LookAt(temporaryTarget.transform);
			velocity += Time.deltaTime * normalSpeed * g.timerOn * new Vector3(0, 0, 1f);

			if (Vector3.Distance(temporaryTarget.transform.position, transform.position) < 1.0f) {
				// An empty stack ends the route, and clearing temporaryTarget makes the next call
				// plan a new random one.
				if (pathToTemporaryTarget.Count == 0) {
					temporaryTarget = null;
				}
				else {
					temporaryTarget = pathToTemporaryTarget.Pop().gameObject;
				}
			}
		}
		
	}
	
	
	void CheckGravity () {
		// The ray reaches a little past the enemy's height: with no hit it falls, and with a hit
		// it is set onto the ground.
		RaycastHit[] hits = Physics.RaycastAll (transform.position, -transform.up, transform.localScale.y * 1.1f);
		if (hits.Length == 0) {
			velocity += gravity * Time.deltaTime * g.timerOn;
			isGrounded = false;
		}
		else {
			// Puts the centre localScale.y above the hit point, so ground at 2 with scale 1 gives
			// y = 3.
			transform.position = new Vector3(transform.position.x, hits[0].point.y + transform.localScale.y, transform.position.z);
		}
	}
}
