using UnityEngine;

/// <summary>
/// Holds the clips that the camera plays on the swap to 2D and back to 3D.
/// </summary>
public class AllTheSound : MonoBehaviour {

	public AudioClip threeD_to_twoD;
	public AudioClip twoD_to_threeD;
}
