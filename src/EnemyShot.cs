using UnityEngine;

public class EnemyShot : MonoBehaviour {

	// SETTINGS
	public float DestroyAfter = 2;
	public float HitRange = 0.3f;
	internal int Damage = 1;
	
	private GameObject Player;
	private PlayerControls Controls;
	private OverviewCamera Cam;
	
	public void Start() {
		
		Player = GameObject.Find("PlayerMech");
		Cam = Camera.main.GetComponent<OverviewCamera>();
		 
		if (Player) {
			Controls = Player.GetComponent<PlayerControls>();
		}
		
		Destroy (gameObject, DestroyAfter);

	}
	
	public void Update() {
		
		// did it hit the player?
		if (Player) {
			
			// if shield is active
			if (Controls.Shield > 0) {
				if (Vector3.Distance(transform.position, Player.transform.position) < Controls.ShieldRange )  {
					
					// The shield absorbs damage first; the excess carries over to health. Damage
					// itself is reduced, which matters only because the shot is destroyed right
					// after.
					if (Controls.Shield > Damage)
					{
						Controls.Shield -= Damage;
					} 
					else 
					{
					  Damage -= (int)Controls.Shield;
					   Controls.Shield = 0;
					  Controls.Health -= Damage;
					
					  	if (Controls.Shield < 0)
					   		Controls.Shield = 0;
					  	if (Controls.Shield > Controls.MaxShield)
					   		Controls.Shield = Controls.MaxShield;
					}
					
					// play shield effect
					if (Controls.ShieldEffect) {
						
						Transform shield = Instantiate(Controls.ShieldEffect, Player.transform.position, Player.transform.rotation) as Transform;
						
						Shield shieldScript = shield.GetComponent<Shield>();
						shieldScript.transform.LookAt(transform.position);
					}
					
					// Disable the trail renderer
				    transform.Find("Trail").particleEmitter.emit = false;
			
			        // Set the lifetime of the trail renderer gameobject
			        // to something so it burns out after a while.
			        Destroy(transform.Find("Trail").gameObject, 2);
			
			        // Detach the trail renderer from the gameobject.
			        transform.Find("Trail").parent = null;
					
					// shield damage sound effect
					Player.audio.PlayOneShot(Controls.ShieldDamageSound);
					
					Destroy(gameObject);
				}
			}
			
			// without shield
			else 
			{
				if (Vector3.Distance(transform.position, Player.transform.position) < HitRange )  {
					
					if(Controls)
						Controls.Health -= Damage;
					
					// Shake strength is 20 to 40.
					Cam.CameraShake = Random.value*20 + 20;
					Player.audio.PlayOneShot(Controls.HealthDamageSound);
					
					Destroy(gameObject);
				}
			}
		}
	}
}
