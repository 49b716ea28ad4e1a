/*
 * Bullet that lives up to DestroyAfter seconds and is destroyed on its first collision, after
 * taking Damage (truncated to int, so 1.5 deals 1) from an Enemy or Destructible it hits and
 * spawning an impact effect turned to the surface.
 */
using UnityEngine;

public class GunShot : MonoBehaviour {
	
	public float DestroyAfter = 3;
	public Transform GunShotHit;
	public Transform GunShotHitEnemy;
	public float Damage = 1;
	
	public void Start () {
		
		Destroy(gameObject, DestroyAfter);
		
	}
	
	public void OnCollisionEnter (Collision collision) {
		
		ContactPoint contact = collision.contacts[0];
		// Rotates the effect's up axis onto the first contact's normal.
		Quaternion rot = Quaternion.FromToRotation (Vector3.up, contact.normal);
		Vector3 pos = contact.point;
		
		if (collision.collider.tag == "Enemy") {
			collision.transform.GetComponent<Enemy>().Health -= (int)Damage;
			
			if(GunShotHitEnemy)
				Instantiate(GunShotHitEnemy, pos, rot);
			
			// The kill is counted only on the hit that takes health from above zero to zero or
			// below, before Enemy.Update removes it.
			if (collision.transform.GetComponent<Enemy>().Health <= 0 && collision.transform.GetComponent<Enemy>().Health + (int)Damage > 0)
				GameObject.Find("Statistics").GetComponent<Statistics>().CurrentEnemiesKilledByGun++;
			
		} else if(GunShotHit) {
			// Non-enemy hits, Destructibles included, get the plain impact effect.
			Instantiate(GunShotHit, pos, rot);
		}
		
		if (collision.collider.tag == "Destructible") {
			collision.transform.GetComponent<Destructible>().Health -= (int)Damage;
		}
		
		Destroy(gameObject);

	}
}
