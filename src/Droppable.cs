/*
 * Pickup item that spins in place, slides toward the PlayerMech once within PickupRange, and on
 * contact adds its GunAmmo, RocketAmmo and Repair amounts to the player's PlayerControls. If
 * nobody collects it, it sinks during its last second and is destroyed after RemoveAfter seconds.
 */
using UnityEngine;

public class Droppable : MonoBehaviour {

	public float SpinSpeed = 90;
	public float PickupRange = 1;
	public float RemoveAfter = 12;
	
	public int GunAmmo = 100;
	public int RocketAmmo = 10;
	public int Repair = 20;
	
	public Transform PickupEffect;
	
	private float TimeSinceCreated;
	private GameObject Player;
	private PlayerControls Controls;
		
	public void Start () {
		
		Player = GameObject.Find("PlayerMech");
		
		if (Player)
			Controls = Player.GetComponent<PlayerControls>();
	}
	// Update is called once per frame
	public void Update() {
		
		// Apply rotation to the object.
		transform.Rotate(Vector3.up, SpinSpeed * Time.deltaTime);
		
		if (Player)
		{	
			// pick up on walk over
			if(Vector3.Distance(transform.position, Player.transform.position) < 0.3)
			{	
				if(PickupEffect)  Instantiate(PickupEffect, transform.position, transform.rotation);
				
				// All three amounts are added on every pickup; Health is then capped, so 95 + 20
				// with MaxHealth 100 becomes 100.
				Controls.GunAmmo += GunAmmo;
				Controls.RocketAmmo += RocketAmmo;
				Controls.Health += Repair;
					if (Controls.Health > Controls.MaxHealth)
						Controls.Health = Controls.MaxHealth;
				
				Destroy(gameObject);
			}
			
			// player proximity attraction
			else if(Vector3.Distance(transform.position, Player.transform.position) < PickupRange)
			{
				// Closes 30% of the horizontal gap each frame with height unchanged: a gap of 1.0
				// becomes 0.7, then 0.49.
				transform.position = new Vector3( transform.position.x - (transform.position.x - Player.transform.position.x) * 0.3f, 
													transform.position.y, 
													transform.position.z - (transform.position.z - Player.transform.position.z) * 0.3f);
			}
		}
		
		// FADEOUT
		TimeSinceCreated += Time.deltaTime;
		
		if (TimeSinceCreated > RemoveAfter) {
			Destroy(gameObject);
		} else if (TimeSinceCreated > RemoveAfter - 1) {
			transform.Translate(Vector3.up * Time.deltaTime * -1);
		}
		
	}
	
}
