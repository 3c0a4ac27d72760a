/*
 * Each frame compares its own view flag with PlayerMovement.thirdPerson, and on a change stores
 * the switch time in tempTime. The current view's total is its total from before that switch plus
 * the time elapsed since. The other view's total is saved each frame for when play returns to it.
 */
using UnityEngine;

/// <summary>
/// Splits level time into 3D and 2D time, following the player's view.
/// </summary>
public class Timer : MonoBehaviour {

	private float mainTimer;
	private float time_3d;
	private float time_2d;
	public float tempTime;
	private bool setTempTime;
	/// <summary>
	/// Frozen totals that the active view's counter is rebuilt from every frame.
	/// </summary>
	private float testTimer3D;
	private float testTimer2D;

	private int percent3D;
	private int percent2D;

	private bool inThirdPerson = true;
	public PlayerMovement player;

	void Update () {

		mainTimer = Time.timeSinceLevelLoad;

		if (inThirdPerson != player.thirdPerson) 
		{
			tempTime = mainTimer;

			if(inThirdPerson == false)
			{
				inThirdPerson = true;
			}
			else
			{
				inThirdPerson = false;
			}
		}

		// Trace: 10 s in 3D, then a switch at 10 s; at 14 s, time_2d = 0 + (14 - 10) = 4 and
		// testTimer3D holds 10.
		if (inThirdPerson == true) 
		{	
			time_3d = testTimer3D;
			time_3d += mainTimer - tempTime;
			testTimer2D = time_2d;

		} 
		else 
		{
			time_2d = testTimer2D;
			time_2d += mainTimer - tempTime;
			testTimer3D = time_3d;
		}


		// With 10 s in 3D out of 14 s total, 1000 / 14 = 71.4 floors to 71, leaving 29 for 2D.
		percent3D = Mathf.FloorToInt (time_3d * 100 / mainTimer);
		percent2D = 100 - percent3D;
	}
	void OnGUI()
	{
		GUI.Label (new Rect (Screen.width / 4, (Screen.height - 300), 200, 20), "Total Time:  " + mainTimer);
		GUI.Label (new Rect (Screen.width / 4, (Screen.height - 250), 200, 20), "Time in 3D:  " + time_3d);
		GUI.Label (new Rect (Screen.width / 4, (Screen.height - 200), 200, 20), "Time in 2D:  " + time_2d);
		GUI.Label (new Rect (Screen.width / 4, (Screen.height - 150), 200, 20), "TempTime2D:  " + testTimer2D);
		GUI.Label (new Rect (Screen.width / 4, (Screen.height - 100), 200, 20), "TempTime3D:  " + testTimer3D);

		GUI.Label (new Rect (Screen.width / 2, (Screen.height - 200), 200, 20), "% in 3D:  " + percent3D);
		GUI.Label (new Rect (Screen.width / 2, (Screen.height - 100), 150, 20), "% in 2D:  " +  percent2D);
	}
}
