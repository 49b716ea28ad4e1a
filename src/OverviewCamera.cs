/*
 * Makes the camera follow its target across x and z at a fixed offset. It eases the camera height
 * toward a level that rises with the target's speed. It can add a decaying random shake.
 */
using UnityEngine;

public class OverviewCamera : MonoBehaviour {
	
	public Transform CameraTarget;
	
	internal float CameraShake;
	
	private Vector3 InitialPosition;
	
	private float ZoomTarget;
	public float ZoomDamping = 0.05f;
	
	// Use this for initialization
	public void Start () {
		// CameraTarget must be set here; Start has no null check.
		transform.LookAt(CameraTarget);
		InitialPosition = transform.position;
		transform.position = new Vector3(InitialPosition.x+CameraTarget.position.x, transform.position.y, InitialPosition.z+CameraTarget.position.z);
	}
	
	// Update is called once per frame
	public void Update () {
		if (CameraTarget)
		{
			// The target must carry PlayerControls. Faster movement in either direction raises the
			// camera.
			ZoomTarget = InitialPosition.y+CameraTarget.position.y + Mathf.Abs(CameraTarget.GetComponent<PlayerControls>().Speed);
			// Moves a ZoomDamping fraction of the gap each frame: at y 20 toward 30 with 0.05, y
			// becomes 20.5.
			transform.position = new Vector3(InitialPosition.x+CameraTarget.position.x, transform.position.y - (transform.position.y - ZoomTarget) * ZoomDamping, InitialPosition.z+CameraTarget.position.z);
			
			if (CameraShake > 0)
			{
				CameraShake --;
				// Each axis gets an offset in [−0.5, 0.5) times the shake; a shake of 50 is first
				// cut to 49, so the offset stays within ±0.049.
				transform.position += new Vector3(Random.value-0.5f, Random.value-0.5f, Random.value-0.5f)*CameraShake*0.002f;
			}
		}
	}
}
