/*
 * Drives the player's view swap and its movement. Pressing F plays the camera's perspective-swap
 * animation forward into 2D or backward into 3D, with a matching sound. DetachCam then waits one
 * clip length and either frees the camera or snaps it to a "cameraPosition" object. While the clip
 * plays, GravityController is slowed and its gravity zeroed. Background planes fade in while in 2D
 * and fade out in 3D. Timer reads thirdPerson.
 */
using UnityEngine;
using System.Collections;

public class PlayerMovement : MonoBehaviour {
	
	private float speed;
	public float normalSpeed = 35;
	public float strafeSpeed = 15;
	public float speedBoost = 8;
	public Vector3 groundPos = new Vector3 (0, 0.5f, 0); 
	public bool thirdPerson = true;
	public bool flipped = false;
	public Camera playerCam;
	public GameObject cube;
	public GameObject[] wall;
	/// <summary>
	/// Each frame adds or subtracts about 0.05 alpha, so a full fade takes roughly 20 frames.
	/// </summary>
	private Color32 alphaFade = new Color (0, 0, 0, 0.05f);

	public Timer timerScript;
	public GravityController gravityScript;
	public AllTheSound audioScript;
	
	private bool animSpeed = false;
	
	void Awake () 
	{
		wall = GameObject.FindGameObjectsWithTag ("background");

		speed = normalSpeed;

		// Both fields must already be assigned in the Inspector; these calls fetch the component
		// of that type from the assigned object.
		gravityScript = gravityScript.GetComponent<GravityController> ();
		timerScript = timerScript.GetComponent<Timer> ();

		playerCam.animation["anim_PerspectiveSwap"].time = 0;
	}
	
	void Start () 
	{
	
	}
	
	void Update () 
	{

		// Checking isPlaying blocks a new swap until the current animation finishes.
		if (Input.GetKeyDown ("f") && !playerCam.animation.isPlaying) 
		{

			PerspectiveSwap ();
			StartCoroutine(DetachCam());


		} 
		else 
		{
			StopCoroutine("DetachCam");
		}

		// animSpeed makes the restore run once, on the first frame after the clip stops, and sets
		// fixed values of 50 and 20 rather than the earlier ones.
		if(playerCam.animation.isPlaying){
			animSpeed = true;
			float perspectiveSwapSpeed = 5;
			gravityScript.speed = perspectiveSwapSpeed;
			gravityScript.graviditet = 0;
		}
		else if(animSpeed){
			gravityScript.speed = 50;
			gravityScript.graviditet = 20;
			animSpeed = false;
		}


		if(Input.GetButtonDown("Respawn")){
			transform.position = GameObject.Find("Spawner").transform.position;
		}

		if (flipped == true) 
		{
			// While flipped, the camera tracks the player from 23.5 units back along z with no
			// rotation, giving a side-on view.
			playerCam.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 23.5f);
			playerCam.transform.rotation = Quaternion.identity;

		}



		if (!thirdPerson) 
		{	

			foreach (GameObject backgroundPlane in wall)
			{
				Debug.Log("This is a wall");
				// Alpha rises until it reaches 1; the step after that can overshoot slightly, then
				// the check stops it.
				if(backgroundPlane.renderer.material.color.a < 1f)
				{
					backgroundPlane.renderer.material.color += alphaFade;
				}
			}

		}

		else if (thirdPerson) {

			foreach (GameObject backgroundPlane in wall)
			{
				if(backgroundPlane.renderer.material.color.a > 0)
				{
					backgroundPlane.renderer.material.color -= alphaFade;
				}
			}

		}






		Movement ();
	}

	void Movement()
	{
		// Moves in local space and bypasses physics: full Horizontal input gives 8 * 15 = 120
		// units per second sideways, and the Boost axis drives local z the same way.
		transform.position += transform.TransformDirection(
			(new Vector3(Input.GetAxis("Horizontal") * speedBoost, 0, Input.GetAxis("Boost") * speedBoost)
			* strafeSpeed * Time.deltaTime));
	}

	void PerspectiveSwap()
	{

		if (thirdPerson == true) {

			playerCam.audio.clip = audioScript.threeD_to_twoD;

			Debug.Log("Going to 2D ANIMATION");
			
			// Going to 2D plays the clip forward from its start.
			playerCam.animation["anim_PerspectiveSwap"].time = 0;
			playerCam.animation["anim_PerspectiveSwap"].speed = 1;
			playerCam.transform.animation.Play ();

			thirdPerson = false;
		} else {
			// Re-parenting first lets the camera follow the player while the clip runs backward.
			playerCam.transform.parent = transform;

			playerCam.audio.clip = audioScript.twoD_to_threeD;

			Debug.Log("Going to 3D ANIMATION");

			// Starting at the clip's end with speed -1 plays it in reverse, back to the 3D pose.
			playerCam.animation["anim_PerspectiveSwap"].time = playerCam.animation["anim_PerspectiveSwap"].length;
			playerCam.animation["anim_PerspectiveSwap"].speed = -1;
			playerCam.animation.Play();


			thirdPerson = true;
		}

		playerCam.audio.Play();
	}

	IEnumerator DetachCam()
	{

		// Waiting the clip length matches the animation in either direction, since speed is 1 or
		// -1.
		yield return new WaitForSeconds(playerCam.animation["anim_PerspectiveSwap"].length);

		if (thirdPerson == false) { 
				// Detach the camera from the player	
			playerCam.transform.parent = null;
			flipped = true;
		} 
		else 
		{
			playerCam.transform.position = GameObject.Find("cameraPosition").transform.position;
			playerCam.transform.rotation = GameObject.Find("cameraPosition").transform.rotation;
			flipped = false;
		}
		
		Debug.Log("Waited for animation");
	}
	
}
