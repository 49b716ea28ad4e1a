using UnityEngine;

/// <summary>
/// Rocket moves through states 0 (arcing), 1 (one-frame switch) and 2 (powered spinning flight);
/// State starts at 0 by default.
/// </summary>
public class RocketShot : MonoBehaviour
{
	public Transform ThrottleEffect;
	public Transform RocketShotHit;
	
	public AudioClip HitSound;

	public float FlightHeight = 0.6f;
	public float Speed = 1.0f;
	public float Acceleration = 1.0f;
	
	private Vector3 PrevPos;
	private int State;
	
	public int Damage = 1;
	public float HitRange = 1.0f;
	
	// Use this for initialization
	public void Start ()
	{
		PrevPos = transform.position;
	}
	
	// Update is called once per frame
	public void Update ()
	{		
		if (State == 0)
		{
			// Falling below FlightHeight ends the arc; physics is made non-kinematic and gravity
			// is turned off so the added force alone drives it.
			if (transform.position.y < FlightHeight)
			{
				// let the physics take over
				rigidbody.isKinematic = false;
				rigidbody.useGravity = false;
				rigidbody.Sleep();
				
				State = 1;
			}
		
			// Facing the previous position points the forward axis backwards along the path, which
			// is why the thrust below uses -Speed.
			transform.LookAt(PrevPos);
			
			PrevPos = transform.position;
		}
		
		if (State == 1)
		{
			// State 1 lasts one frame, so the throttle effect is spawned only once.
			State = 2;
			
			if (ThrottleEffect)
			{
				// spawn the throttle effect
				Instantiate (ThrottleEffect, transform.position, transform.rotation);  
			}
		}
		
		if (State == 2)
		{
			rigidbody.AddForce (transform.forward * -Speed);
			
			// Speed grows by Acceleration every frame, so both thrust and spin rate rise with
			// frame count, not time.
			Speed += Acceleration;
			
			// Zeroing the X angle each frame keeps the rocket level before the roll is applied.
			transform.eulerAngles = new Vector3(0.0f, transform.eulerAngles.y, transform.eulerAngles.z);
		
			transform.Rotate (Vector3.forward * Speed);
		}
	}
	
	public void OnCollisionEnter (Collision collision)
	{	
		// Only the first contact is used for the hit effect's position and orientation.
		ContactPoint contact = collision.contacts[0];
		Quaternion rotation = Quaternion.FromToRotation (Vector3.up, contact.normal);
		Vector3 position = contact.point;
				
		if (GameObject.Find ("OverviewCamera").GetComponent<OverviewCamera>())
		{
			GameObject.Find ("OverviewCamera").GetComponent<OverviewCamera>().CameraShake = Random.Range(15, 30);
		}
		
		if (HitSound)
		{
			// played at the hit, since the rocket and its own audio source go this frame
			AudioSource.PlayClipAtPoint (HitSound, position);
		}
			
		if (RocketShotHit)
		{
			// initiate the fire effect
			Instantiate (RocketShotHit, position, rotation);  
		}
		
		// detach the smoke so we don't have to destroy that as well
		// just detach it and let it fade away on its own
		if (transform.Find("Smoke"))
		{
			transform.Find("Smoke").particleEmitter.emit = false;
			transform.Find("Smoke").parent = null;
		}
			
		// destroy the rocket itself
		Destroy (this.gameObject);
		
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy"))
		{
			if (Vector3.Distance (enemy.transform.position, transform.position) < HitRange && enemy.GetComponent<Enemy>().Health > 0)
			{
				// Splash damage is 40% of Damage, rounded; with Damage 1 it rounds to 0, so only
				// Damage 2 or more splashes. A directly hit enemy in range takes both splash and
				// direct damage; enemies already dead are passed over, so a kill counts once.
				enemy.GetComponent<Enemy>().Health -= (int)Mathf.Round(Damage * 0.4f);
				
				if (enemy.GetComponent<Enemy>().Health <= 0)
				{
					GameObject.Find ("Statistics").GetComponent<Statistics>().CurrentEnemiesKilledByRocket += 1;
				}
			}
		}
		
		if (collision.collider.tag == "Enemy" && collision.transform.GetComponent<Enemy>().Health > 0)
		{
			collision.transform.GetComponent<Enemy>().Health -= Damage;
			
			if (collision.transform.GetComponent<Enemy>().Health <= 0)
			{
				GameObject.Find ("Statistics").GetComponent<Statistics>().CurrentEnemiesKilledByRocket += 1;
			}
		}
		
		if (collision.collider.tag == "Destructible")
		{
			collision.transform.GetComponent<Destructible>().Health -= Damage;
		}
	}
}
