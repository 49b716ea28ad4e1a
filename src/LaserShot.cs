/*
 * Draws a fading laser beam and applies its hit once per target. Each frame, Update narrows the
 * LineRenderer until the object destroys itself. It casts a ray along the shot's right axis and
 * damages the first Enemy or Destructible hit. The HitByLaser flag on the target stops later
 * frames from damaging it again.
 */
using UnityEngine;

public class LaserShot : MonoBehaviour {
	
	public Transform LaserShotHit;
	public Transform LaserShotHitEnemy;
	/// <summary>
	/// Truncated to an int when subtracted from Health, so 1.9 deals 1.
	/// </summary>
	internal float Damage = 1;
	
	
	internal float LaserWidth;
	
	LineRenderer LaserLine;

	// Use this for initialization
	public void Start () {
		LaserLine = GetComponent<LineRenderer>();
	}
	
	// Update is called once per frame
	public void Update () {
		LaserLine.SetWidth(LaserWidth,LaserWidth);
		
		// Shrinks geometrically: a width of 0.1 drops below 0.001 after 44 frames (0.9^44 ≈
		// 0.0097).
		LaserWidth *= 0.9f;
		
		if (LaserWidth < 0.001)
		{
			// Destroy takes effect after this frame, so the raycast below still runs once more.
			Destroy(gameObject);
		}
		
		RaycastHit hit;
		// Reaches 100 units along transform.right and stops at the first collider.
		if (Physics.Raycast(transform.position, transform.right, out hit, 100))
		{
			if (hit.collider.gameObject.tag == "Enemy")
			{
				if (!hit.transform.GetComponent<Enemy>().HitByLaser)
				{
					// Set before damage so the same enemy is skipped on every later frame; this
					// class never clears the flag.
					hit.transform.GetComponent<Enemy>().HitByLaser = true;
					hit.transform.GetComponent<Enemy>().Health -= (int)Damage;
					if (LaserShotHitEnemy)
					{
						Instantiate(LaserShotHitEnemy, hit.point, transform.rotation);
					}
					
					// Counts a laser kill only on the hit that drops Health to zero or below.
					if (hit.transform.GetComponent<Enemy>().Health <= 0)
					{
						GameObject.Find("Statistics").GetComponent<Statistics>().CurrentEnemiesKilledByLaser++;
					}
					
				}
			}
			if (hit.collider.gameObject.tag == "Destructible")
			{
				if (!hit.transform.GetComponent<Destructible>().HitByLaser)
				{
					hit.transform.GetComponent<Destructible>().HitByLaser = true;
					hit.transform.GetComponent<Destructible>().Health -= (int)Damage;
				}
			}
			
			if (LaserShotHit)
			{
				// Spawns an effect on every frame the ray hits anything, tagged or not.
				Instantiate(LaserShotHit, hit.point, transform.rotation);
			}
		}
	}
	void OnDrawGizmos()
	{
		Gizmos.color = Color.red;
		Gizmos.DrawRay(transform.position , transform.right*4);
	}
}
