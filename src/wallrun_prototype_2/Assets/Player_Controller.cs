/*
 * Drives the player in fixed steps: FixedUpdate zeroes a per-step velocity, then either reads
 * input, checks ground and gravity and applies a squash-and-stretch scale, or, while a climb
 * target set by ChangeGoToPosition is pending, lerps toward it instead. Wall_Run sets runOnWall
 * and runOnWallID from outside, and runOnWall cuts gravity to a quarter. Every step size is
 * multiplied by g.timerOn. Arm materials are then picked from the animation lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class Player_Controller : MonoBehaviour {

	public float jumpVelocity;
	/// <summary>
	/// Applied in local space through Translate and scaled by step time; only a quarter of it acts
	/// while runOnWall is set.
	/// </summary>
	private Vector3 gravity = new Vector3(0, -4.8f, 0);
	private float speed = 5f;
	private float minSpeed = 5f;
	/// <summary>
	/// Speed rises by 0.02 per moving step, so going from 5 to 15 takes 500 steps; it drops back to
	/// minSpeed on the first step with no movement.
	/// </summary>
	private float maxSpeed = 15f;
	private float movementCounter = 0f;
	private float jumpCounter = 0f;
	private float slideCounter = 0f;
	private float originalScaleY = 1f;
	public bool isGrounded = true;
	public bool runOnWall = false;
	public int runOnWallID = 0;
	public GameObject leftArm;
	public GameObject rightArm;
	private Vector3 velocity = Vector3.zero;
	/// <summary>
	/// Vector3.zero means no climb is pending; any other value makes FixedUpdate lerp toward it
	/// instead of reading input.
	/// </summary>
	private Vector3 goToPosition = Vector3.zero;
	private GUI_Game g;
	private float goToTimer = 0f;
	private float jumpLimitTimer = 0f;

	// Animation Variables
	public List<Material> runAnimation = new List<Material>();
	public List<Material> jumpAnimation = new List<Material>();
	public List<Material> slideAnimation = new List<Material>();
	public List<Material> wallClimbAnimation = new List<Material>();
	public List<Material> wallRunLeftAnimation = new List<Material>();
	public List<Material> wallRunRightAnimation = new List<Material>();
	public List<Material> idleAnimation = new List<Material>();

	private Vector3 goToOriginalPosition = Vector3.zero;
	/// <summary>
	/// Frame indices into wallClimbAnimation and runAnimation, each with a step direction of +1 or
	/// -1.
	/// </summary>
	private int WCACounter = 0;
	private int WCACounterMovement = 1;
	private int RACounter = 0;
	private int RACounterMovement = 1;
	private float animationCounter = 0f;
	private float animationCounterLimit = 0.08f;

	// Use this for initialization
	void Start () {
		transform.rotation = Quaternion.Euler(0,0,0);
		originalScaleY = transform.localScale.y;
		// Needs a main camera carrying GUI_Game; every later time step is multiplied by its
		// timerOn.
		g = Camera.main.gameObject.GetComponent<GUI_Game>();
	}
	
	// Called once per physics step
	void FixedUpdate () {
		// Movement is rebuilt from zero each step, so only jumpVelocity carries over between
		// steps.
		velocity = Vector3.zero;

		if ( goToPosition == Vector3.zero ) {
			GetKeyboardInput();
			CheckGravity();
			FakeAnimation();
		}
		else {
			UpdateGoToPosition();
		}
		FakeArtAnimation();
		// Translate defaults to Space.Self, so velocity is read in the player's local axes.
		transform.Translate(velocity);
	}

	/**
	 * Called by wall_climb script to change data for change in position
	 */
	public void ChangeGoToPosition ( float y ) {
		goToOriginalPosition = transform.position;
		// The target is one unit ahead at the height passed in; zeroing jumpVelocity stops any
		// rise from adding to the move.
		goToPosition = transform.position + transform.forward;
		goToPosition = new Vector3(goToPosition.x, y, goToPosition.z);
		jumpVelocity = 0f;
	}

	/**
	 * Update go to position
	 */
	private void UpdateGoToPosition () {
		goToTimer += Time.deltaTime * g.timerOn;
		// Clamped so the equality check below hits exactly 1; with timerOn at 1 the move lasts
		// about one second.
		goToTimer = Mathf.Min(1f, goToTimer);
		transform.position = Vector3.Lerp(goToOriginalPosition, goToPosition, goToTimer);
		
		if ( goToTimer == 1f ) {
			goToTimer = 0f;
			goToPosition = Vector3.zero;
		}
	}

	/**
	 * Get keyboard input
	 */
	private void GetKeyboardInput () {
		Vector3 calculatedVelocity = Vector3.zero;
		// Normalizing makes diagonal moves as fast as straight ones; with no input the zero vector
		// stays zero.
		calculatedVelocity += Vector3.Normalize( new Vector3(Input.GetAxis("Horizontal"),0,Input.GetAxis("Vertical")) ) * Time.deltaTime * speed * g.timerOn;
		CheckCollidorInFront(calculatedVelocity);
	}

	/**
	 * Get jump input
	 */
	private void GetJumpInput () {
		// A jump needs more than 0.25 s since the last one, and the timer only grows on steps
		// where this runs, grounded or on a wall. The 0.5 impulse decays by 0.025 per step, giving
		// 20 rising steps.
		if ( Input.GetButton("Jump") && jumpLimitTimer > .25f ) {
			jumpVelocity = 0.5f;
			runOnWall = false;
			jumpLimitTimer = 0f;
		}
		else {
			jumpLimitTimer += Time.deltaTime * g.timerOn;
		}
	}

	/**
	 * Get slide input
	 */
	private void GetSlideInput () {
		if ( Input.GetButton("Fire2") ) {
			// Sliding bleeds 0.1 speed per step down to half of minSpeed, while slideCounter grows
			// to at most half the original height.
			speed = Mathf.Max(minSpeed / 2f, speed - 0.1f);
			slideCounter = Mathf.Min(originalScaleY / 2f, slideCounter + Time.deltaTime * g.timerOn);
		}
		else {
			slideCounter = Mathf.Max(0f, slideCounter - Time.deltaTime * g.timerOn);
		}
	}

	/**
	 * Check collidor in front
	 */
	private void CheckCollidorInFront ( Vector3 calculatedVelocity ) {
		// Probes at 0.8 of the height below and above the center, reaching 1.2 times the width
		// ahead; any hit not tagged RunWall cancels the step, so wall-run surfaces don't block
		// movement.
		RaycastHit[] hits = Physics.RaycastAll(transform.position - transform.up * transform.localScale.y * 0.8f, transform.TransformDirection(calculatedVelocity), transform.localScale.x * 1.2f);
		if ( hits.Length != 0 ) {
			foreach ( RaycastHit h in hits ) {
				if ( h.transform.tag != "RunWall" )
					calculatedVelocity = Vector3.zero;
			}
		}
		hits = Physics.RaycastAll(transform.position + transform.up * transform.localScale.y * 0.8f, transform.TransformDirection(calculatedVelocity), transform.localScale.x * 1.2f);
		if ( hits.Length != 0 ) {
			foreach ( RaycastHit h in hits ) {
				if ( h.transform.tag != "RunWall" )
					calculatedVelocity = Vector3.zero;
			}
		}

		// Speed calculation
		movementCounter += Time.deltaTime * g.timerOn;
		if ( calculatedVelocity == Vector3.zero ) {
			speed = minSpeed;
			movementCounter = 0f;
		}
		else if ( speed < maxSpeed ) {
			speed += 0.02f;
		}
		velocity += calculatedVelocity;
	}


	/**
	 * Check Gravity
	 */
	private void CheckGravity () {
		// Ground is anything within 1.1 times the height below the center.
		RaycastHit[] hits = Physics.RaycastAll(transform.position, -transform.up, transform.localScale.y * 1.1f);
		if ( hits.Length == 0 ) {
			if ( runOnWall ) {
				velocity += gravity / 4f * Time.deltaTime * g.timerOn;
				isGrounded = false;
				GetJumpInput();
			}
			else {
				velocity += gravity * Time.deltaTime * g.timerOn;
				isGrounded = false;
				jumpCounter += Time.deltaTime * g.timerOn;
			}
		}
		else {
			runOnWallID = 0; // Do here to avoid getting from one wall to another too quickly
			// Snaps the player to stand on the hit point.
			transform.position = new Vector3(transform.position.x, hits[0].point.y + transform.localScale.y, transform.position.z);
			if ( !isGrounded ) {
				// Landing costs speed by airtime: after 1 s of falling, a speed of 10 drops to 7,
				// never below 2.5.
				speed = Mathf.Max(minSpeed / 2f, speed - jumpCounter * 3f);
			}
			isGrounded = true;
			jumpCounter = 0f;
			GetJumpInput();
			GetSlideInput();
		}

		velocity += new Vector3(0,jumpVelocity,0);
		jumpVelocity = Mathf.Max(0f, jumpVelocity - 0.025f);
	}

	/**
	 * Fake animation
	 */
	private void FakeAnimation () {

		if ( slideCounter > 0f) {
			transform.localScale = new Vector3(transform.localScale.x, originalScaleY - slideCounter, transform.localScale.z);
		}
		else if ( isGrounded ) {
			// While grounded, height bobs by up to 1/8 around the original; it may shrink at once
			// but grows at most 0.01 per step.
			transform.localScale = new Vector3(transform.localScale.x, Mathf.Min(transform.localScale.y + 0.01f, originalScaleY + Mathf.Sin(movementCounter * 12f) / 8f), transform.localScale.z);
		}
		else { // Is falling and not running on wall
			// Airborne height shrinks by a tenth of the fall time, floored at half the original.
			transform.localScale = new Vector3(transform.localScale.x, Mathf.Max(originalScaleY / 2f, originalScaleY - jumpCounter / 10f), transform.localScale.z);
		}
	}

	/**
	 * Fake art animation
	 */
	private void FakeArtAnimation () {
		// Animation count for all of the actions (running across wall, running, idle, running up wall, jumping, falling)
		if ( rightArm != null ) {
			if ( goToPosition != Vector3.zero ) { // Kind of hacky but run the wall animation when in the middle of traveling up wall...
				rightArm.renderer.sharedMaterial = wallClimbAnimation[WCACounter];

				animationCounter += Time.deltaTime;
				if ( animationCounter >= animationCounterLimit ) {
					// Climb frames run up to the last, then count down and hold at 0; only the
					// idle branch sets the direction back to +1.
					if ( WCACounter >= wallClimbAnimation.Count - 1 ) {
						WCACounterMovement = -1;
					}
					if ( WCACounter + WCACounterMovement >= 0 && WCACounter + WCACounterMovement < wallClimbAnimation.Count ) {
						WCACounter += WCACounterMovement;
					}
					animationCounter = 0;
				}
			}
			else if ( runOnWall ) {
				rightArm.renderer.sharedMaterial = runAnimation[RACounter];

				animationCounter += Time.deltaTime;
				if ( animationCounter >= animationCounterLimit ) {
					// Run frames ping-pong and repeat each end frame: with four frames the index
					// goes 0,1,2,3,3,2,1,0,0,1.
					RACounter += RACounterMovement;
					if ( RACounter >= runAnimation.Count ) {
						RACounterMovement = -1;
						RACounter--;
					}
					else if ( RACounter < 0 ) {
						RACounterMovement = 1;
						RACounter++;
					}
					animationCounter = 0;
				}
			}
			else if ( slideCounter > 0f ) {
				rightArm.renderer.sharedMaterial = slideAnimation[0];
			}
			else if ( !isGrounded ) {
				rightArm.renderer.sharedMaterial = jumpAnimation[0];
			}
			else if ( velocity.x == 0f && velocity.z == 0f ) {
				rightArm.renderer.sharedMaterial = idleAnimation[0];

				WCACounterMovement = 1;
			}
			else {
				rightArm.renderer.sharedMaterial = runAnimation[RACounter];

				animationCounter += Time.deltaTime;
				if ( animationCounter >= animationCounterLimit ) {
					RACounter += RACounterMovement;
					if ( RACounter >= runAnimation.Count ) {
						RACounterMovement = -1;
						RACounter--;
					}
					else if ( RACounter < 0 ) {
						RACounterMovement = 1;
						RACounter++;
					}
					animationCounter = 0;
				}
			}
		}
		// Counters only advance in the rightArm branch, so the left arm reuses them and holds its
		// frame if rightArm is null.
		if ( leftArm != null ) {
			if ( goToPosition != Vector3.zero ) {
				leftArm.renderer.sharedMaterial = wallClimbAnimation[WCACounter];
			}
			else if ( runOnWall ) {
				// Shows the mirrored run frame, Count-1 minus the right arm's index, so the arms
				// swing opposite.
				leftArm.renderer.sharedMaterial = runAnimation[runAnimation.Count - 1 - RACounter];
			}
			else if ( slideCounter > 0f ) {
			}
			else if ( !isGrounded ) {
				leftArm.renderer.sharedMaterial = jumpAnimation[0];
			}
			else if ( velocity.x == 0f && velocity.z == 0f )  {
				leftArm.renderer.sharedMaterial = idleAnimation[0];
			}
			else {
				leftArm.renderer.sharedMaterial = runAnimation[runAnimation.Count - 1 - RACounter];
			}
		}
	}
}
