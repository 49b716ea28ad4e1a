/*
 * Chases the PlayerMech from Update: turns toward it at RotateSpeed, veers off obstacles found by
 * two short raycasts, walks, and attacks within AttackRange as AttackType selects (1 and 4 hit
 * directly, 2 lobs an EnemyShot, 3 dies and scatters shrapnel). GunShot lowers Health; at zero Die
 * leaves a corpse, rolls for a drop and adds ScoreValue to the player's score and to Statistics.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {
// OBJECT
	
	public float Speed = 1;
	public float RotateSpeed = 360;
	public int Health = 5;
	public int ScoreValue = 100;
	
	// ATTACK
 	public int AttackType = 1;
	public int AttackDamage = 1;
	public float AttackRange = 1;
	public float AttackDelay = 1;
	
	public Transform AttackShot;
	
	private float TimeSinceLastAttack;
	
	// PASSBY
	public int CountStart = 1;
	public int CountIncrease = 2;
	
	private int TiltAngle;
	 
	// DEATH
	public Transform DeadEnemy;
	
	// DROPPABLES
	public Transform GunAmmoDroppable;
	public Transform RocketAmmoDroppable;
	public Transform RepairDroppable;
	public float DropGunAmmoChance = 0.03f;
	public float DropRocketAmmoChance = 0.04f;
	public float DropRepairChance = 0.06f;
	
	// INTERNAL
	internal bool HitByLaser;
		
	private GameObject Player;
	private PlayerControls Controls;
	private OverviewCamera OverviewCam;
	private Statistics Stats;

	public void Start ()
	{		
		
		Player = GameObject.Find("PlayerMech");

		if (Player) {
			transform.LookAt(Player.transform.position);
			Controls = Player.GetComponent<PlayerControls>();
		}
		
		Stats = GameObject.Find("Statistics").GetComponent<Statistics>();
		OverviewCam = GameObject.Find("OverviewCamera").GetComponent<OverviewCamera>();
		
	}
	
	public void Update ()
	{		
		if (Player)
		{	
			// ROTATION controller
			
			Vector3 direction = transform.InverseTransformPoint(Player.transform.position);
			// Atan2 of the player's local x and z is the signed turn in degrees, positive to the
			// right: with RotateSpeed 360 and a 0.02 s frame a step is 7.2°, so 30° turns one step
			// and 5° snaps on with LookAt.
			float angle = Mathf.Atan2(direction.x, direction.z) * Mathf.Rad2Deg;
			
			// ROTATE TOWARDS PLAYER
			if (angle > RotateSpeed * Time.deltaTime) {
				transform.Rotate(new Vector3( 0, RotateSpeed, 0) *  Time.deltaTime);
			}
			
			else if (angle < -RotateSpeed * Time.deltaTime) {
				transform.Rotate(new Vector3( 0, -RotateSpeed, 0) *  Time.deltaTime); 
			}
			
			// STOP TURN WHEN AT PLAYER
			else {
				transform.LookAt(Player.transform.position);
			}
			
			// AVOID TERRAIN OBSTACLES
			if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward - new Vector3(0.2f,0,0)), 0.5f))
 				transform.Rotate(new Vector3( 0, RotateSpeed*2, 0) *  Time.deltaTime);
			else if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward - new Vector3(-0.2f,0,0)), 0.5f))
				transform.Rotate(new Vector3( 0, -RotateSpeed*2, 0) *  Time.deltaTime);
			
			// MOVE & STOP TOWARDS PLAYER
			if (AttackType < 4)
			{	
				// Types below 4 stop at AttackRange and while Attack plays; type 4 and above walk
				// on at any distance.
				if (Vector3.Distance(transform.position, Player.transform.position) > AttackRange && !gameObject.animation.IsPlaying("Attack")){
					transform.Translate(Vector3.forward * Time.deltaTime * Speed);
				}
			}
			else {
				transform.Translate(Vector3.forward * Time.deltaTime * Speed);
			}
			
			// ENABLE WALK ANIMATION
			gameObject.animation.CrossFade("Walk");
			
					// ATTACK PLAYER
			TimeSinceLastAttack += Time.deltaTime;	
			
			// if close - ATTACK!
			if (Vector3.Distance(transform.position, Player.transform.position) <= AttackRange) {
				
				// biter
				if (TimeSinceLastAttack > AttackDelay) {
					// The timer runs while out of range too, so an enemy arriving after
					// AttackDelay has passed strikes on its first frame in range.
					TimeSinceLastAttack = 0;
				
					if (AttackType == 1 || AttackType == 4) {
						Controls.Health -= AttackDamage;
							if (Controls.Health < 0)
				     			Controls.Health = 0;
							if (Controls.Health > Controls.MaxHealth)
								Controls.Health = Controls.MaxHealth;
						// Integer Random.Range gives a shake of 15 to 29.
						if (OverviewCam)
							OverviewCam.CameraShake = Random.Range(15,30);
						Player.audio.PlayOneShot(Controls.HealthDamageSound);
					}
						
					// spitter
					else if (AttackType == 2) {
						
						// Spawned at the enemy, lifted 0.1 along its up axis and given forward and
						// upward impulses of 3 plus a spin; the shot carries AttackDamage.
						Transform projectile = Instantiate(AttackShot, transform.position, transform.rotation) as Transform;
						EnemyShot projectileScript = projectile.GetComponent<EnemyShot>();
						projectile.Translate(transform.up * 0.1f, Space.World);
						projectile.rigidbody.AddForce(transform.forward * 3, ForceMode.Impulse);
						projectile.rigidbody.AddForce(transform.up * 3, ForceMode.Impulse);
						projectile.rigidbody.AddTorque(transform.right * 15);
						projectileScript.Damage = AttackDamage;
					}
					
					// suicider
					else if (AttackType == 3) {
						// A suicider deals no direct damage; its harm is the shrapnel Die
						// releases.
						Die();
					}
				}
				
				// Play attack animation
				gameObject.animation.Play("Attack");
			} 
			
		} 
		
		// with no player object - attack
		else {
			// With no PlayerMech the enemy stands in place playing its attack animation.
			gameObject.animation.CrossFade("Attack");
			}
		
		// die when health is gone
		if (Health <= 0)
			Die();
		
		// Get hit by laser once
		if (Input.GetKeyDown("mouse 0"))
			HitByLaser = false;
		
	}
	
	// KILL ENEMY, ENEMY 'DIE'
	public void Die () {
		
		// release shrapnel
		if (AttackType == 3 && AttackShot) {
			// Twelve shots at random rotations, each pushed along its own forward and up axes.
			for(int i = 12; i > 0; i--){
			 	Transform shrap = Instantiate(AttackShot, transform.position, Random.rotation) as Transform;
					EnemyShot shrapScript = shrap.GetComponent<EnemyShot>();
					shrap.rigidbody.AddForce(shrap.forward*3, ForceMode.Impulse);
					shrap.rigidbody.AddForce(shrap.up*3, ForceMode.Impulse);
					shrap.rigidbody.AddTorque(shrap.right*15);
					shrapScript.Damage = AttackDamage;
			}
		}
		
		// DEAD
		if(DeadEnemy) {			
			Transform deadEnemy = Instantiate(DeadEnemy, transform.position, transform.rotation) as Transform;
			
			// if death is caused not by attack, add body glide after death
			if (Player && Vector3.Distance(transform.position, Player.transform.position) > AttackRange) {
				EnemyDead deadEnemyController = deadEnemy.GetComponent<EnemyDead>();
				if (deadEnemyController) {
					
					deadEnemyController.Speed = Speed;
				}
			}
		}
		
		Droppable();
		
		if (Player)
		{
			Controls.HighScore += ScoreValue; // update SCORE	
		}

		Stats.CurrentHighScore += ScoreValue;
		Destroy(gameObject);
	}	
	
	// spawn droppables
	public void Droppable() {
		
		// One roll picks at most one drop, the chances acting as rising thresholds: defaults 0.03,
		// 0.04, 0.06 give 3% gun ammo, 1% rockets, 2% repair, 94% nothing.
		float probability = Random.value;
		
		if (probability < DropGunAmmoChance) {
			Instantiate(GunAmmoDroppable,transform.position, Quaternion.identity);
		 }
		else if (probability > DropGunAmmoChance && probability < DropRocketAmmoChance) {
			Instantiate(RocketAmmoDroppable,transform.position, Quaternion.identity);
		 }
		else if (probability > DropRocketAmmoChance && probability < DropRepairChance) {
			Instantiate(RepairDroppable,transform.position, Quaternion.identity);
		 }
	}
	
	
	public void OnDrawGizmos()
	{    
		Gizmos.color = Color.red;
    		// Shows the two 0.5-unit rays Update casts: a hit on the red, left-tilted ray turns
    		// the enemy right at double RotateSpeed; the green one turns it left.
    		Vector3 direction = transform.TransformDirection(Vector3.forward - new Vector3(0.2f,0,0)) * 0.5f;
    		Gizmos.DrawRay(transform.position, direction);
		
		Gizmos.color = Color.green;
    		direction = transform.TransformDirection(Vector3.forward - new Vector3(-0.2f,0,0)) * 0.5f;
    		Gizmos.DrawRay(transform.position, direction);
	}
	
}
