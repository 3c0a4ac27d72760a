/*
 * Steers a Rigidbody along the floor, the left wall or the right wall, chosen with the W, E and Q
 * keys. Update reads the keys and turns the body toward its travel direction, while FixedUpdate
 * uses the chosen surface to set the body's velocity outright and raycast toward that surface. The
 * raycast result, isGrounded, drives Update's speed changes on take-off and landing. Other scripts
 * write speed and graviditet at runtime.
 */
using UnityEngine;

public class GravityController : MonoBehaviour {

	public Vector3 constantVelocity;
	private Vector3 playerAllignment;

	public bool hasStop;
	private Rigidbody rigid;

	/// <summary>
	/// keyListener keeps exactly one of these surface flags true, with the floor selected at start.
	/// </summary>
	private bool rightWallGrav = false;
	private bool leftWallGrav = false;
	
	private bool isGrounded;
	private bool wasGrounded = true;
	RaycastHit hit;
	Vector3 dir;

	bool changeGrav_Right;

	public float speed = 35;
	public float graviditet = 15;
	public Quaternion rotation = Quaternion.Euler(new Vector3(0, 30, 0));
	public Vector3 setGravity = Vector3.zero;
	
	private bool floorGrav = true;
	/// <summary>
	/// Length of the ground raycast, so the surface counts as touching only within 3 units of the
	/// body's origin.
	/// </summary>
	private float dist = 3f;

	// Use this for initialization
	void Start () {
		rigid = GetComponent<Rigidbody>();
		rigid.freezeRotation = true;
		rigid.useGravity = true;
	
	}
	
	// Update is called once per frame
	void Update () {

		keyListener();


		// Speed drops to 2 on leaving the surface and returns to 35 on landing, unless hasStop. In
		// between it keeps what other scripts set.
		if(!isGrounded && wasGrounded){
			speed = 2;
		}
		else if(isGrounded && !wasGrounded && !hasStop){
			speed = 35;
		}
		// Keeping last frame's state makes each speed change fire once per transition, not on
		// every airborne or grounded frame.
		wasGrounded = isGrounded;

	
		// Forward follows the travel direction and up points away from the current surface, e.g.
		// (0,1,0) on the floor.
		Quaternion wantedRotation = Quaternion.LookRotation(constantVelocity, playerAllignment);

		// Slerp with factor 10 * deltaTime eases in: at 60 fps each frame closes about a sixth of
		// the remaining angle.
		transform.rotation = Quaternion.Slerp(transform.rotation, wantedRotation, 10 * Time.deltaTime);
	
	}

	void FixedUpdate(){
	
		gravityCheck();

		Debug.Log("Is grounded = " + isGrounded);

	}




	/// <summary>
	/// GetKeyUp fires on release, so the surface switches when the key is let go.
	/// </summary>
	void keyListener(){

		if(Input.GetKeyUp(KeyCode.W)){
			rightWallGrav = false;
			floorGrav = true;
			leftWallGrav = false;
		}

		if(Input.GetKeyUp(KeyCode.E)){
			rightWallGrav = false;
			floorGrav = false;
			leftWallGrav = true;
		}

		if(Input.GetKeyUp(KeyCode.Q)){
			rightWallGrav = true;
			floorGrav = false;
			leftWallGrav = false;
			changeGrav_Right = true;
		}

	
	}


	void gravityCheck(){

		if(floorGrav){

			playerAllignment = new Vector3(0,1,0);
			constantVelocity = new Vector3(50,0,0);

			// Overwriting velocity every physics step replaces whatever the physics solver
			// applied: with speed 35 and graviditet 15 the body moves at (35, -15, 0).
			rigid.velocity = new Vector3(speed,-graviditet,0);
			
			dir = new Vector3(0,-1,0);
			
			if(Physics.Raycast(transform.position, dir, dist)){
				isGrounded = true;
				Debug.DrawRay(transform.position, dir * dist);
				Debug.Log("Raycasting the ground");
				}
			else{
				isGrounded = false;
			}
			
		}

		if(rightWallGrav){

			playerAllignment = new Vector3(-1,0,0);
			constantVelocity = new Vector3(0,50,0);
			
			// On the right wall, graviditet pushes toward +x into the wall and speed carries the
			// body up the y axis.
			rigid.velocity = new Vector3(graviditet,speed,0);

			dir = new Vector3(1,0,0);

			if(Physics.Raycast(transform.position, dir, dist)){
				
				Debug.DrawRay(transform.position, dir);
				Debug.Log("Raycasting the right wall");
				isGrounded = true;
			}
			else{
				isGrounded = false;
			}
			
		}
		
		if(leftWallGrav){

			playerAllignment = new Vector3(1,0,0);
			constantVelocity = new Vector3(0,-50,0);
			
			// Mirrors the right wall: pressed toward -x and moving down y.
			rigid.velocity = new Vector3(-graviditet,-speed,0);
			
			dir = new Vector3(-1,0,0);
			
			if(Physics.Raycast(transform.position, dir, dist)){
				
				Debug.DrawRay(transform.position, -dir);
				Debug.Log("Raycasting the left wall");

 				isGrounded = true;
			}
			else{
				isGrounded = false;
			}


		}
	}
}
