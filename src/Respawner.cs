/*
 * On contact with a Player-tagged collider, halts movement, counts a death and shows the
 * explosion; a coroutine then waits one second, moves the player to the spawn point and restarts
 * movement.
 */
using UnityEngine;
using System.Collections;

public class Respawner : MonoBehaviour {

	public Transform spawnPoint;
	public GameObject eksplosjon;
	public GameObject mann;
	public GravityController stopMove;

	public LevelTimer death1;

	// Use this for initialization
	void Start () {
		
	}
	void OnGUI() {

		}
	
	IEnumerator WaitForExplosion() {
		
		yield return new WaitForSeconds(1.0f);



		mann.transform.position = spawnPoint.position;
		eksplosjon.active = false;
		
	// Replaces the zero speed set on contact, so the player can move again.
	stopMove.speed = 35; 
	stopMove.hasStop = false;

	}
	
	void OnTriggerEnter (Collider coll) {if(coll.tag =="Player") {


			audio.Play();	
		    
				stopMove.hasStop = true;
			death1.death ++;
			stopMove.speed = 0;
		    eksplosjon.active = true;
			
			StartCoroutine (WaitForExplosion());
			

		
	}
		}
}
