using UnityEngine;

public class ThirdPersonCamera : MonoBehaviour
{
	public Transform CameraTarget;
	
	private float CameraShake;
	private Vector3 InitialPosition;
	
	// Use this for initialization
	public void Start ()
	{
		// make sure the camera is looking at Player Mech
		transform.LookAt (CameraTarget);
		
		// The start position becomes the X/Z offset from the target; the height is kept as set.
		InitialPosition = transform.position;
		
		// make sure the camera is up high enough and offset from origin
		transform.position = new Vector3 (InitialPosition.x + CameraTarget.position.x, transform.position.y, InitialPosition.z + CameraTarget.position.z);
	}
	
	// Update is called once per frame	
	// attach this script to the overview camera whereever it is and
	// hook up the camera target.  It will keep its height (Y) and
	// remain at a fixed offset X and Z away from the target.
	// The InitialPosition is the fixed offset at start of the game
	// make sure it is high enough so it doesn't clip into anything
	public void Update ()
	{
		if (CameraTarget)
		{
			// At the moment the ThirdPersonCamera is "Look At" at
			// the Player Position, so we don't need to worry about rotation
			// but if we were to use a different setting we may need to take
			// that into account.
			transform.position = new Vector3 (InitialPosition.x + CameraTarget.position.x, transform.position.y, InitialPosition.z + CameraTarget.position.z);
			
			// CameraShake is never set from this class, so it stays 0 unless changed elsewhere.
			if (CameraShake > 0.0f)
			{
				CameraShake -= 1;
				
				// Each shake frame adds a random offset up to ±0.001 per unit of remaining shake,
				// shrinking as it counts down.
				transform.position += new Vector3((Random.value - 0.5f), (Random.value - 0.5f), (Random.value - 0.5f)) * CameraShake * 0.002f;
			}
		}
	}
}
