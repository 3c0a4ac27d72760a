/*
 * Spins a collectible; when a Player-tagged collider enters its trigger it plays a clip, adds one
 * to the LevelTimer score and destroys itself.
 */
using UnityEngine;

public class PickUp : MonoBehaviour {


	public float rotationSpeed = 100;
	public LevelTimer NewTimer;
	public AudioClip Fis;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.Rotate (new Vector3 (rotationSpeed * Time.deltaTime, 0, rotationSpeed * Time.deltaTime));
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player") 
		{
			// PlayClipAtPoint plays through a temporary source, so the sound still plays after
			// this object is destroyed.
			AudioSource.PlayClipAtPoint(Fis,transform.position);
			NewTimer.score++;
			Destroy(gameObject);

		}
	}

	
}
