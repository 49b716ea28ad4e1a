using UnityEngine;

/// <summary>
/// Draws an IMGUI upgrade shop. Each upgrade has an amount, a per-level cost and a count of levels
/// left, which goes down by one on each purchase.
/// </summary>
public class UpgradeShop : MonoBehaviour
{
	public float MaxHealthIncrease = 10f;
	public int MaxHealthIncreaseCost = 1000;
	public int MaxHealthIncreaseLevels = 4;
	public float MaxShieldIncrease = 5f;
	public int MaxShieldIncreaseCost = 800;
	public int MaxShieldIncreaseLevels = 4;
	public float MaxSpeedIncrease = 0.1f;
	public int MaxSpeedIncreaseCost = 2000;
	public int MaxSpeedIncreaseLevels = 4;
	public float GunDamageIncrease = 1f;
	public int GunDamageIncreaseCost = 2000;
	public int GunDamageIncreaseLevels = 3;
	public float RocketDamageIncrease = 5f;
	public int RocketDamageIncreaseCost = 4000;
	public int RocketDamageIncreaseLevels = 3;
	public float LaserDamageIncrease = 2f;
	public int LaserDamageIncreaseCost = 3000;
	public int LaserDamageIncreaseLevels = 4;
	
	public AudioClip UpgradeSound;
	public AudioClip ErrorSound;
	public AudioClip ClickSound;
	public GUISkin GUIskin;
	
	private float ButtonWidth = 200f;
	private float CostWidth = 100f;
	/// <summary>
	/// Cost labels are built once in Start and then only swapped to "MAX". Cost fields changed
	/// after Start do not update the label.
	/// </summary>
	private string MaxHealthCostString;
	private string MaxShieldCostString;
	private string MaxSpeedCostString;
	private string GunDamageCostString;
	private string RocketDamageCostString;
	private string LaserDamageCostString;
	
	GameObject Player;
	PlayerControls Controls;
	
	// Gets called when the script starts
	public void Start ()
	{
		// The player is looked up by the name "PlayerMech". If it is not found, OnGUI draws
		// nothing at all.
		Player = GameObject.Find("PlayerMech");
	    if (Player)  
		{
			Controls = Player.GetComponent<PlayerControls>();
		}
		
		// Get the cost strings in place
		MaxHealthCostString = MaxHealthIncreaseCost.ToString();
		MaxShieldCostString = MaxShieldIncreaseCost.ToString();
		MaxSpeedCostString = MaxSpeedIncreaseCost.ToString();
		GunDamageCostString = GunDamageIncreaseCost.ToString();
		RocketDamageCostString =  RocketDamageIncreaseCost.ToString();
		LaserDamageCostString = LaserDamageIncreaseCost.ToString();
		
	}
	
	public void OnGUI ()
	{
		if (Player)  
		{
			GUI.skin = GUIskin;
			
			// The shop button shows only at 3000 points or more, and only while at least one
			// upgrade level is left. Purchases only decrement counters that are above zero, so the
			// sum reaches zero only when everything is bought.
			if (Controls.HighScore >= 3000 && 
				MaxHealthIncreaseLevels+
				MaxShieldIncreaseLevels+
				MaxSpeedIncreaseLevels+
				GunDamageIncreaseLevels+
				RocketDamageIncreaseLevels+
				LaserDamageIncreaseLevels > 0)
				
			{
				if (GUI.Button(new Rect((Screen.width * 0.50f * 0.6f), Screen.height * 0.02f, 180, 60), "Upgrade Now"))
				{
					Controls.AreWePaused = true;
					// A timeScale of 0 freezes gameplay. OnGUI still runs, so the shop stays
					// usable while paused.
					Time.timeScale = 0.0f;
				}
			}
			
			if (Controls.AreWePaused)
			{
				// The panel is 500x380 around the screen centre. On a 1920x1080 screen it starts
				// at x=710, y=340.
				GUI.Box(new Rect((Screen.width * 0.50f)-250, (Screen.height * 0.50f)-200, 500, 380), string.Empty);
				GUI.Box(new Rect((Screen.width * 0.50f)-90, (Screen.height * 0.1f)-30, 180, 50), "UPGRADE SHOP");
				
				// Current levels
				GUI.Box(new Rect((Screen.width * 0.55f) - (CostWidth * 0.5f), (Screen.height * 0.25f)-30, CostWidth, 50), Controls.MaxHealth.ToString());
				GUI.Box(new Rect((Screen.width * 0.55f) - (CostWidth * 0.5f), (Screen.height * 0.35f)-30, CostWidth, 50), Controls.MaxShield.ToString());
				// Speed upgrades raise X and Y equally, so only X is shown.
				GUI.Box(new Rect((Screen.width * 0.55f) - (CostWidth * 0.5f), (Screen.height * 0.45f)-30, CostWidth, 50), Controls.MaxSpeedX.ToString());
				GUI.Box(new Rect((Screen.width * 0.55f) - (CostWidth * 0.5f), (Screen.height * 0.55f)-30, CostWidth, 50), Controls.GunShotDamage.ToString());
				GUI.Box(new Rect((Screen.width * 0.55f) - (CostWidth * 0.5f), (Screen.height * 0.65f)-30, CostWidth, 50), Controls.RocketShotDamage.ToString());
				GUI.Box(new Rect((Screen.width * 0.55f) - (CostWidth * 0.5f), (Screen.height * 0.75f)-30, CostWidth, 50), Controls.LaserShotMaxDamage.ToString());
				
				
				// Upgrade Costs
				GUI.Box(new Rect((Screen.width * 0.7f) - (CostWidth * 0.5f), (Screen.height * 0.25f)-30, CostWidth, 50), MaxHealthCostString);
				GUI.Box(new Rect((Screen.width * 0.7f) - (CostWidth * 0.5f), (Screen.height * 0.35f)-30, CostWidth, 50), MaxShieldCostString);
				GUI.Box(new Rect((Screen.width * 0.7f) - (CostWidth * 0.5f), (Screen.height * 0.45f)-30, CostWidth, 50), MaxSpeedCostString);
				GUI.Box(new Rect((Screen.width * 0.7f) - (CostWidth * 0.5f), (Screen.height * 0.55f)-30, CostWidth, 50), GunDamageCostString);
				GUI.Box(new Rect((Screen.width * 0.7f) - (CostWidth * 0.5f), (Screen.height * 0.65f)-30, CostWidth, 50), RocketDamageCostString);
				GUI.Box(new Rect((Screen.width * 0.7f) - (CostWidth * 0.5f), (Screen.height * 0.75f)-30, CostWidth, 50), LaserDamageCostString);
				
				
				// Max Health
				if (GUI.Button(new Rect((Screen.width * 0.35f) - (ButtonWidth * 0.5f), (Screen.height * 0.25f)-30, ButtonWidth, 50), "MAX HEALTH"))
				{
					// A purchase needs enough score and a level left. Otherwise only the error
					// sound plays, including after the label reads "MAX".
					if (Controls.HighScore >= MaxHealthIncreaseCost && MaxHealthIncreaseLevels > 0)
					{
						// Increase the player max health
						Controls.MaxHealth += MaxHealthIncrease;
						// Refill the player health
						Controls.Health = Controls.MaxHealth;
						// Remove one upgrade level
						MaxHealthIncreaseLevels--;
						// Take the cost off the player score
						if (Player)  
						{
							// Score is the currency here. The cost is taken from both
							// PlayerControls and Statistics so the two scores stay equal.
							Controls.HighScore -= MaxHealthIncreaseCost;
						}
						// Statistics is looked up by name on every purchase, so an object named
						// "Statistics" must exist.
						GameObject.Find("Statistics").GetComponent<Statistics>().CurrentHighScore -= MaxHealthIncreaseCost;
						
						// Make some noises!
						if (UpgradeSound)
						{
							// The audio property needs an AudioSource on this object.
							audio.PlayOneShot(UpgradeSound);
						}
						
						// Deal with the cost being set to 'MAX' if we upgraded all the way
						if (MaxHealthIncreaseLevels <= 0)
						{
							// The per-level cost is fixed, so the label only changes once levels
							// run out.
							MaxHealthCostString = "MAX";
							
							// Make some noises
							if (ClickSound)
							{
								// PlayOneShot lets clips overlap, so this click plays together
								// with the upgrade sound.
								audio.PlayOneShot(ClickSound);
							}
						}
					}
					else
					{
						if (ErrorSound)
						{
							audio.PlayOneShot(ErrorSound);
						}
					}
				}
				
				// Max Shield
				if (GUI.Button(new Rect((Screen.width * 0.35f) - (ButtonWidth * 0.5f), (Screen.height * 0.35f)-30, ButtonWidth, 50), "MAX SHIELD"))
				{
					if (Controls.HighScore >= MaxShieldIncreaseCost && MaxShieldIncreaseLevels > 0)
					{
						// Increase the player max shield
						Controls.MaxShield += MaxShieldIncrease;
						// The shield is refilled to the new maximum, the same as health.
						Controls.Shield = Controls.MaxShield;
						// Remove one upgrade level
						MaxShieldIncreaseLevels--;
						// Take the cost off the player score
						if (Player)  
						{
							Controls.HighScore -= MaxShieldIncreaseCost;
						}
						GameObject.Find("Statistics").GetComponent<Statistics>().CurrentHighScore -= MaxShieldIncreaseCost;
						
						// Make some noises!
						if (UpgradeSound)
						{
							audio.PlayOneShot(UpgradeSound);
						}
						
						// Deal with the cost being set to 'MAX' if we upgraded all the way
						if (MaxShieldIncreaseLevels <= 0)
						{
							MaxShieldCostString = "MAX";
							
							// Make some noises
							if (ClickSound)
							{
								audio.PlayOneShot(ClickSound);
							}
						}
					}
					else
					{
						if (ErrorSound)
						{
							audio.PlayOneShot(ErrorSound);
						}
					}
				}
				
				// Max Speed
				if (GUI.Button(new Rect((Screen.width * 0.35f) - (ButtonWidth * 0.5f), (Screen.height * 0.45f)-30, ButtonWidth, 50), "MAX SPEED"))
				{
					if (Controls.HighScore >= MaxSpeedIncreaseCost && MaxSpeedIncreaseLevels > 0)
					{
						// Increase the players max speed
						Controls.MaxSpeedX += MaxSpeedIncrease;
						Controls.MaxSpeedY += MaxSpeedIncrease;
						// Remove one upgrade level
						MaxSpeedIncreaseLevels--;
						// Take the cost off the player score
						if (Player)  
						{
							Controls.HighScore -= MaxSpeedIncreaseCost;
						}
						GameObject.Find("Statistics").GetComponent<Statistics>().CurrentHighScore -= MaxSpeedIncreaseCost;
						
						// Make some noises!
						if (UpgradeSound)
						{
							audio.PlayOneShot(UpgradeSound);
						}
						
						// Deal with the cost being set to 'MAX' if we upgraded all the way
						if (MaxSpeedIncreaseLevels <= 0)
						{
							MaxSpeedCostString = "MAX";
							
							// Make some noises
							if (ClickSound)
							{
								audio.PlayOneShot(ClickSound);
							}
						}
					}
					else
					{
						if (ErrorSound)
						{
							audio.PlayOneShot(ErrorSound);
						}
					}
				}
				
				// Gun Damage
				if (GUI.Button(new Rect((Screen.width * 0.35f) - (ButtonWidth * 0.5f), (Screen.height * 0.55f)-30, ButtonWidth, 50), "GUN DAMAGE"))
				{
					if (Controls.HighScore >= GunDamageIncreaseCost && GunDamageIncreaseLevels > 0)
					{
						// Increase the players gun damage
						Controls.GunShotDamage += GunDamageIncrease;
						// Remove one upgrade level
						GunDamageIncreaseLevels--;
						// Take the cost off the player score
						if (Player)  
						{
							Controls.HighScore -= GunDamageIncreaseCost;
						}
						GameObject.Find("Statistics").GetComponent<Statistics>().CurrentHighScore -= GunDamageIncreaseCost;
						
						// Make some noises!
						if (UpgradeSound)
						{
							audio.PlayOneShot(UpgradeSound);
						}
						
						// Deal with the cost being set to 'MAX' if we upgraded all the way
						if (GunDamageIncreaseLevels <= 0)
						{
							GunDamageCostString = "MAX";
							
							// Make some noises
							if (ClickSound)
							{
								audio.PlayOneShot(ClickSound);
							}
						}
					}
					else
					{
						if (ErrorSound)
						{
							audio.PlayOneShot(ErrorSound);
						}
					}
				}
				
				// Max rocket Damage
				if (GUI.Button(new Rect((Screen.width * 0.35f) - (ButtonWidth * 0.5f), (Screen.height * 0.65f)-30, ButtonWidth, 50), "ROCKET DAMAGE"))
				{
					if (Controls.HighScore >= RocketDamageIncreaseCost && RocketDamageIncreaseLevels > 0)
					{
						// Increase the players rocket damage
						Controls.RocketShotDamage += RocketDamageIncrease;
						// Remove one upgrade level
						RocketDamageIncreaseLevels--;
						// Take the cost off the player score
						if (Player)  
						{
							Controls.HighScore -= RocketDamageIncreaseCost;
						}
						GameObject.Find("Statistics").GetComponent<Statistics>().CurrentHighScore -= RocketDamageIncreaseCost;
						
						// Make some noises!
						if (UpgradeSound)
						{
							audio.PlayOneShot(UpgradeSound);
						}
						
						// Deal with the cost being set to 'MAX' if we upgraded all the way
						if (RocketDamageIncreaseLevels <= 0)
						{
							RocketDamageCostString = "MAX";
							
							// Make some noises
							if (ClickSound)
							{
								audio.PlayOneShot(ClickSound);
							}
						}
					}
					else
					{
						if (ErrorSound)
						{
							audio.PlayOneShot(ErrorSound);
						}
					}
				}
				
				// Max Laser Damage
				if (GUI.Button(new Rect((Screen.width * 0.35f) - (ButtonWidth * 0.5f), (Screen.height * 0.75f)-30, ButtonWidth, 50), "LASER DAMAGE"))
				{
					if (Controls.HighScore >= LaserDamageIncreaseCost && LaserDamageIncreaseLevels > 0)
					{
						// Increase the players laser damage
						Controls.LaserShotMaxDamage += LaserDamageIncrease;
						// Remove one upgrade level
						LaserDamageIncreaseLevels--;
						// Take the cost off the player score
						if (Player)  
						{
							Controls.HighScore -= LaserDamageIncreaseCost;
						}
						GameObject.Find("Statistics").GetComponent<Statistics>().CurrentHighScore -= LaserDamageIncreaseCost;
						
						// Make some noises!
						if (UpgradeSound)
						{
							audio.PlayOneShot(UpgradeSound);
						}
						
						// Deal with the cost being set to 'MAX' if we upgraded all the way
						if (LaserDamageIncreaseLevels <= 0)
						{
							LaserDamageCostString = "MAX";
							
							// Make some noises
							if (ClickSound)
							{
								audio.PlayOneShot(ClickSound);
							}
						}
					}
					else
					{
						if (ErrorSound)
						{
							audio.PlayOneShot(ErrorSound);
						}
					}
				}
				
				// Back button
				if (GUI.Button(new Rect((Screen.width * 0.5f)-50, (Screen.height * 0.9f)-50, 100, 50), "BACK"))
				{
					Controls.AreWePaused = false;
					// timeScale is set back to 1 rather than to its value before the shop opened.
					Time.timeScale = 1.0f;
					
					// Make some noises
					if (ClickSound)
					{
						audio.PlayOneShot(ClickSound);
					}
				}
			}
		}
	}
}
