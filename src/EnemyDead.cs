/*
 * Corpse that glides on at its given Speed, cut by SpeedLoss each frame (1% at 0.99), sinks
 * DecomposeSpeed per frame and is destroyed after RemoveAfter seconds.
 */
using UnityEngine;

public class EnemyDead : MonoBehaviour {
		
	public float RemoveAfter = 5;
	
	public float DecomposeSpeed = 0.001f; 
	private float DecomposeRate;
	public Transform DecomposeEffect;
	
	public float SpeedLoss = 0.99f;
	internal float Speed;
	
	public void Start () {
		
		Destroy (gameObject, RemoveAfter);
		
	}
	
	public void Update () {
		
		transform.Translate (Vector3.forward * Time.deltaTime * Speed);
		transform.Translate (Vector3.up * -DecomposeSpeed, Space.World);
		
		Speed *= SpeedLoss;
		
		// DecomposeRate steps 0, 0.5, 1, and so on, so the effect spawns every second frame.
		if (DecomposeEffect && DecomposeRate % 1 == 0)  Instantiate(DecomposeEffect, transform.position, transform.rotation);
		
		DecomposeRate += 0.5f;
		
	}
}
