/*
 * Shows whole seconds since the level loaded on the attached GUIText, and draws the same seconds
 * and the score, which PickUp increments, with OnGUI.
 */
using UnityEngine;

public class LevelTimer : MonoBehaviour {

	private float timer;
	public int score;
	public int death;

	void Start () 
	{
		score = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		timer = Time.timeSinceLevelLoad;
		
		guiText.text = Mathf.Floor(timer).ToString ();
	}
	
	void OnGUI()
	{
		GUI.Label (new Rect(Screen.width / 9, 0, 50, 50), "fitta: " + Mathf.Floor (timer));
		GUI.Label (new Rect(Screen.width / 2, 0, 50, 50), "KUK: " + score);
	}
}
