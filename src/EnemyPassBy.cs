/*
 * Sends the object along world forward at 0.05 units per frame and teleports it back to its start
 * after 4 to 7 seconds, then every 12 to 21 seconds.
 */
using UnityEngine;

public class EnemyPassBy : MonoBehaviour {
	
	private Vector3 InitPos;
	
	private float TimeSinceLastPass;
	private float PassDelay;
	
	private void Start () {
		
		InitPos = transform.position;
		PassDelay = Random.Range(4,8);
	}
	
	// Update is called once per frame
	private void Update () {
		
		TimeSinceLastPass += Time.deltaTime;
		
		if (TimeSinceLastPass > PassDelay) {
			TimeSinceLastPass = 0;
			transform.position = InitPos;
			PassDelay = Random.Range(12,22);
		} 	
		
		transform.Translate(Vector3.forward * 0.05f, Space.World);
	
	}
}
