using UnityEngine;

/// <summary>
/// A static scoring object that breaks, can drop a pickup and leaves a replacement object behind.
/// </summary>
public class Destructible : MonoBehaviour {

	// OBJECT
	public int Health = 200;
	public int ScoreValue = 1000;
	
	// OTHER TRANSFORMS
	public Transform DeathEffect;
	public Transform DeadObject;
	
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
	private Statistics Stats;
	private PlayerControls Controls;
	
	
	// Use this for initialization
	public void Start () {
		
		GameObject go = GameObject.Find("Statistics");
		Player = GameObject.Find("PlayerMech");
		
		if (go)
			Stats = go.GetComponent<Statistics>();
		
		if (Player)
			Controls = Player.GetComponent<PlayerControls>();
	}
	
	/// <summary>
	/// Health is checked every frame, so damage from any source only needs to lower it.
	/// </summary>
	public void Update () {

		// die when health is gone
		if (Health <= 0)
			Die();
		
		// Get hit by laser once
		if (Input.GetKeyDown("mouse 0"))
			HitByLaser = false;
		
	}
	
	// KILL ENEMY, ENEMY 'DIE'
	public void Die () {
		
		if(DeathEffect)
			Instantiate(DeathEffect, transform.position, Random.rotation);
		if(DeadObject)
			Instantiate(DeadObject, transform.position, transform.rotation);
		
		Droppable();
		
		if (Player) {
			Controls.HighScore += ScoreValue;  	// update SCORE		
		}

		// Start leaves Stats null in a scene without a Statistics object.
		if (Stats)
			Stats.CurrentHighScore += ScoreValue;	
		Destroy(gameObject);
	}	
	
	// spawn droppables
	public void Droppable() {
		
		float probability = Random.value;
		
		// Ranges are cumulative thresholds: with 0.03/0.04/0.06, gun ammo drops for a roll under
		// 0.03, rockets for 0.03 to 0.04, repair for 0.04 to 0.06, so each chance must exceed the
		// one before it.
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
}
