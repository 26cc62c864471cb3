using UnityEngine;
using System.Collections.Generic;

public class Node : MonoBehaviour {

	/// <summary>
	/// These are the edges for Enemy_AI pathing. Every entry must be a child of the same path
	/// object.
	/// </summary>
	public List<GameObject> connected_nodes;

	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
