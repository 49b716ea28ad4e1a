/*
 * Drives a player-controlled walker each frame: Update reads keyboard, mouse and two touch sticks
 * from ctrl, moves the body within a box on world X and Z, turns it toward the pressed direction
 * and fires the weapon chosen by CurrentWeapon. Firing spawns prefabs, sets their Damage and adds
 * to counters on a scene object named Statistics. Start must run first, because it caches the
 * child transforms and the Health and Shield maxima that Update and OnGUI rely on. Health is never
 * lowered here; Update only reacts to it, with burn effects and, at zero or below, by breaking the
 * model apart and destroying it. OnGUI draws health, shield, ammo and a score that counts toward
 * HighScore.
 */
using UnityEngine;

public class PlayerControls : MonoBehaviour {
	
	/// <summary>
	/// Stick 0 steers movement and stick 1 aims the upper body; an axis value at or beyond ±0.9
	/// counts as a pressed direction, so light tilts do nothing.
	/// </summary>
	public TouchController ctrl;
	public Transform Reticle;
	public Transform GunShot;
	public Transform RocketShot;
	public Transform LaserShot;
	public Transform GunShotMuzzle;
	public Transform RocketShotMuzzle;
	public Transform LaserShotMuzzle;
	public Transform GunShotBarrel;
	public Transform ShieldEffect;
	public Transform DeadEffect;
	public AudioClip GunShotSound;
	public AudioClip GunShotEndSound;
	public AudioClip RocketShotSound;
	public AudioClip LaserShotSound;
	public AudioClip LaserShotPowerUpSound;
	public AudioClip ShieldDamageSound;
	public AudioClip HealthDamageSound;
	public GUISkin GUIskin;
	public Texture2D HUDTexture;
	public Texture2D HUDHealthTexture;
	public Texture2D HUDShieldTexture;
	public Texture2D HUDGunTexture;
	public Texture2D HUDRocketTexture;
	public Texture2D HUDLaserTexture;
	
	public float Health = 100.0f;
	public float Shield = 100.0f;
	/// <summary>
	/// Added to Shield once per frame, scaled by Time.timeScale rather than deltaTime, so the
	/// refill rate follows the frame rate.
	/// </summary>
	public float ShieldRegenerate = 0.01f;
	/// <summary>
	/// Copied into MaxSpeedX and MaxSpeedY in Start; changing this field later has no effect on
	/// movement.
	/// </summary>
	public float MaxSpeed = 1.0f;
	/// <summary>
	/// Added per frame while a direction is held; with 0.1 and MaxSpeed 1.0, full speed takes about
	/// ten frames.
	/// </summary>
	public float Acceleration = 0.1f;
	public int GunAmmo = 100;
	public int RocketAmmo = 20;
	public float GunShotSpeed = 100.0f;
	/// <summary>
	/// Minimum seconds between volleys; a volley fires only once the elapsed time strictly exceeds
	/// this.
	/// </summary>
	public float GunShotRate = 0.2f;
	public float GunShotSpread = 5.0f;
	public float GunShotDamage = 1.0f;
	public float RocketShotRate = 0.2f;
	public float RocketShotDamage = 20.0f;
	public float LaserShotRate = 1.0f;
	public float LaserShotMinDamage = 1.0f;
	public float LaserShotMaxDamage = 10.0f;
	/// <summary>
	/// Seconds of charge at which laser damage and width reach their maxima; holding longer adds
	/// nothing.
	/// </summary>
	public float LaserShotPowerUpTime = 3.0f;
	public float LaserShotMinWidth = 0.01f;
	public float LaserShotMaxWidth = 0.2f;
	/// <summary>
	/// 1 is the gun, 2 the rocket, 3 the laser; the scroll wheel cycles 1 to 3 with wraparound and
	/// number keys pick directly.
	/// </summary>
	public int CurrentWeapon = 1;
	public float ShieldRange = 0.5f;
	/// <summary>
	/// Half-extents of the allowed area: x bounds world X and y bounds world Z, both symmetric
	/// around zero.
	/// </summary>
	public Vector2 BoxMovementLimit = new Vector2(6.0f, 6.0f);
	
	internal float Speed = 0.0f;
	internal float MaxSpeedX = 0.0f;
	internal float MaxSpeedY = 0.0f;
	internal float MaxHealth;
	internal float MaxShield;
	internal int HighScore;
	/// <summary>
	/// OnGUI moves this toward HighScore by +10 or -100 per GUI call.
	/// </summary>
	internal int DisplayedScore;
	internal bool AreWePaused = false;
	
	/// <summary>
	/// Starts at Screen.width, off the right edge, and OnGUI slides it in.
	/// </summary>
	private float HUDPosX;
	private float HUDPosY;
	private float TimeSinceLastGunShot = 0.0f;
	private float TimeSinceLastRocketShot = 0.0f;
	private float TimeSinceLastLaserShot = 0.0f;
	private float TimeSinceLaserPowerUp = 0.0f;
	private float LaserShotDamage = 0.0f;
	private float SpeedX = 0.0f;
	private float SpeedY = 0.0f;
	private Transform LowerBody;
	private Transform UpperBody;
	private Transform LeftGun;
	private Transform RightGun;
	private Transform LeftGunTip;
	private Transform RightGunTip;
	private Transform LaserTip;
	private Transform Rocket;
	private Transform PowerUp;
	/// <summary>
	/// Only the Y angle is used, as the heading to turn toward; it keeps its last value when no
	/// direction is held.
	/// </summary>
	private Vector3 RotateTarget;
	private float GunTipRotation = 0.0f;
	private float LaserTipRotation = 0.0f;
	private float LaserShotWidth = 0.0f;
	
	public void Start () {
		GPlusFalse();
		
		// The inspector values become the maxima, so Health and Shield must hold their full values
		// when Start runs; the HUD bars are fractions of these.
		MaxSpeedX = MaxSpeedY = MaxSpeed;
		MaxHealth = Health;
		MaxShield = Shield;
		
		// Paths are relative to this object; Update and the death code use these directly, so the
		// model needs all of these children.
		LowerBody = transform.Find("LowerBody");
		UpperBody = transform.Find("UpperBody");
		LeftGun = transform.Find("UpperBody/LeftGun");
		RightGun = transform.Find("UpperBody/RightGun");
		LeftGunTip = transform.Find("UpperBody/LeftGunTip");
		RightGunTip = transform.Find("UpperBody/RightGunTip");
		LaserTip = transform.Find("UpperBody/LaserTip");
		Rocket = transform.Find("UpperBody/Rocket");
		PowerUp = transform.Find("UpperBody/PowerUp");
		
		HUDPosX = Screen.width;
		HUDPosY = 0.0f;
		
		// A _CheckSound of 1 turns global audio on; any other value mutes it.
		if (gamelogic_engine._CheckSound == 1) {
			AudioListener.volume = 1;
		} else {
			AudioListener.volume = 0;
		}
	}
	
	public void Update () {
		// Pause Input
		if (Input.GetKeyDown("r") || Input.GetKeyDown("p")) {
			if (AreWePaused == false) {
				AreWePaused = true;
				// A timeScale of 0 zeroes deltaTime-based motion and Shield regeneration, while
				// Update still runs so the same keys can unpause.
				Time.timeScale = 0;
			} else {
				AreWePaused = false;
				Time.timeScale = 1;
			}
		}
		
		// Movement Input
		if (!AreWePaused) {
			TouchStick ts = ctrl.GetStick(0);
            float x1 = ts.GetAxis("Horizontal");
            float y1 = ts.GetAxis("Vertical");
			// Held input adds Acceleration until speed reaches ±MaxSpeedX, overshooting by at most
			// one step before the else branch clamps it, e.g. 0.95 goes to 1.05 and then back to
			// 1.0.
			if (Input.GetKey("d") || x1 >= 0.9f) {
				if (SpeedX < MaxSpeedX) {
					SpeedX += Acceleration;
				} else {
					SpeedX = MaxSpeedX;
				}
				RotateTarget = new Vector3(270.0f, 180.0f, 0.0f);
			} else if (Input.GetKey("a") || x1 <= -0.9f) {
				if (SpeedX > (-MaxSpeedX)) {
					SpeedX -= Acceleration;
				} else {
					SpeedX = -MaxSpeedX;
				}
				RotateTarget = new Vector3(270.0f, 0.0f, 0.0f);
			} else {
				// Released input decays speed by 10% per frame, e.g. 1.0 to 0.9 to 0.81,
				// approaching zero without reaching it.
				SpeedX *= 0.9f;
			}
			// Clamping right after the move keeps the position from ending a frame outside
			// ±BoxMovementLimit.x.
			transform.Translate(Vector3.right * SpeedX * Time.deltaTime, Space.World);
			if (transform.position.x > BoxMovementLimit.x) {
				transform.position = new Vector3(BoxMovementLimit.x, transform.position.y, transform.position.z);
			}
			if (transform.position.x < -BoxMovementLimit.x) {
				transform.position = new Vector3(-BoxMovementLimit.x, transform.position.y, transform.position.z);
			}
			// Vertical input mirrors the horizontal logic on world Z, and its RotateTarget
			// overrides the horizontal one when both axes are held.
			if (Input.GetKey("w") || y1 >= 0.9f) {
				if (SpeedY < MaxSpeedY) {
						SpeedY += Acceleration;
				} else {
					SpeedY = MaxSpeedY;
				}
				RotateTarget = new Vector3(270.0f, 90.0f, 0.0f);
			} else if (Input.GetKey("s") || y1 <= -0.9f) {
				if (SpeedY > -MaxSpeedY) {
					SpeedY -= Acceleration;
				} else {
					SpeedY = -MaxSpeedY;
				}
				RotateTarget = new Vector3(270.0f, 270.0f, 0.0f);
			} else {
				SpeedY *= 0.9f;
			}
			transform.Translate(Vector3.forward * SpeedY * Time.deltaTime, Space.World);
			if (transform.position.z > BoxMovementLimit.y) {
				transform.position = new Vector3(transform.position.x, transform.position.y, BoxMovementLimit.y);
			}
			if (transform.position.z < -BoxMovementLimit.y) {
				transform.position = new Vector3(transform.position.x, transform.position.y, -BoxMovementLimit.y);
			}
			// Diagonal headings override the single-axis ones; w with both a and d turns to 135,
			// the same as w plus d.
			if (Input.GetKey("w") && Input.GetKey("a") && Input.GetKey("d")) {
				RotateTarget = new Vector3(270.0f, 135.0f, 0.0f);
			} else if ((Input.GetKey("w") && Input.GetKey("a")) || (y1 >= 0.9f && x1 <= -0.9f)) {
				RotateTarget = new Vector3(270.0f, 45.0f, 0.0f);
			} else if ((Input.GetKey("w") && Input.GetKey("d")) || (y1 >= 0.9f && x1 >= 0.9f)) {
				RotateTarget = new Vector3(270.0f, 135.0f, 0.0f);
			} else if ((Input.GetKey("s") && Input.GetKey("d")) || (y1 <= -0.9f && x1 >= 0.9f)) {
				RotateTarget = new Vector3(270.0f, 225.0f, 0.0f);
			} else if ((Input.GetKey("s") && Input.GetKey("a")) || (y1 <= -0.9f && x1 <= -0.9f)) {
				RotateTarget = new Vector3(270.0f, 315.0f, 0.0f);
			}
			// Turns the whole body about Y by 10% of the gap between LowerBody's heading and the
			// target, e.g. from 0 toward 90 the first step adds 9 degrees.
			transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y - (LowerBody.eulerAngles.y - RotateTarget.y) * 0.1f, transform.eulerAngles.z);
			// Walk speed follows the larger velocity component with its sign, so negative speed
			// plays the clip backward.
			LowerBody.animation.Play("Walk");
			if (Mathf.Abs(SpeedX) > Mathf.Abs(SpeedY)) {
				LowerBody.animation["Walk"].speed = SpeedX * 2;
				Speed = SpeedX;
				// Only the integer part of speed is added each frame, so speeds below 1 add no
				// distance.
				GameObject.Find("Statistics").GetComponent<Statistics>().CurrentDistanceWalked += (int)Mathf.Abs(SpeedX);
			} else {
				LowerBody.animation["Walk"].speed = SpeedY * 2;
				Speed = SpeedY;
				GameObject.Find("Statistics").GetComponent<Statistics>().CurrentDistanceWalked += (int)Mathf.Abs(SpeedY);
			}
			
			// Fire Input
			Plane PlayerPlane = new Plane(Vector3.up, transform.position);
			Ray RayMouse = Camera.main.ScreenPointToRay(Input.mousePosition);
			float HitDist = 0.0f;
			if (PlayerPlane.Raycast(RayMouse, out HitDist)) {
				Vector3 MousePos = RayMouse.GetPoint(HitDist);
				Reticle.position = MousePos;
                TouchStick ts2 = ctrl.GetStick(1);
                UpperBody.rotation = Quaternion.Euler(new Vector3(0, ts2.GetAngle(), 0));
                // Zeroing X keeps the upper body turning only about Y.
                UpperBody.eulerAngles = new Vector3(0.0f, UpperBody.eulerAngles.y, UpperBody.eulerAngles.z);
			}
			// Both cooldowns run whatever weapon is selected, so switching weapons does not reset
			// them.
			TimeSinceLastGunShot += Time.deltaTime;
			TimeSinceLastRocketShot += Time.deltaTime;
			if (CurrentWeapon == 1) {
				if (Input.GetKey("mouse 0") && GunAmmo > 1) {
					// Each volley fires both guns at once, so GunAmmo drops by 2 per shot and a
					// volley needs two rounds.
					if (TimeSinceLastGunShot > GunShotRate) {
						TimeSinceLastGunShot = 0.0f;
						// Each effect prefab is optional and spawned only if assigned, but ammo,
						// statistics and sound update either way.
						if (GunShot) {
							Transform clone1;
							clone1 = Instantiate(GunShot, LeftGun.position, LeftGun.rotation) as Transform;
							// Shots get a small random offset along the gun and a tilt of up to
							// ±GunShotSpread degrees, then force along the clone's right axis.
							clone1.Translate(LeftGun.forward * Random.Range(-0.01f, 0.03f), Space.Self);
							clone1.Translate(UpperBody.forward * 0.3f, Space.World);
							clone1.Rotate(LeftGun.right * Random.Range(-GunShotSpread, GunShotSpread), Space.Self);
							clone1.rigidbody.AddForce(clone1.right * GunShotSpeed);
							clone1.GetComponent<GunShot>().Damage = GunShotDamage;
							Transform clone2;
							clone2 = Instantiate(GunShot, RightGun.position, LeftGun.rotation) as Transform;
							clone2.Translate(RightGun.forward * Random.Range(-0.01f, 0.03f), Space.Self);
							clone2.Translate(UpperBody.forward * 0.3f, Space.World);
							clone2.Rotate(RightGun.right * Random.Range(-GunShotSpread, GunShotSpread), Space.Self);
							clone2.rigidbody.AddForce(clone2.right * GunShotSpeed);
							clone2.GetComponent<GunShot>().Damage = GunShotDamage;
						}
						if (GunShotMuzzle) {
							Transform clone1;
							clone1 = Instantiate(GunShotMuzzle, LeftGun.position, LeftGun.rotation) as Transform;
							clone1.Translate(LeftGun.right * 0.2f, Space.World);
							clone1.localScale = new Vector3(Random.Range(0.5f, 1.0f), Random.Range(0.3f, 0.6f), Random.Range(0.3f, 0.6f));
							// Muzzle flashes are removed after 0.1 seconds, GunShotBarrel clones
							// after 10.
							Destroy(clone1.gameObject, 0.1f);
							Transform clone2;
							clone2 = Instantiate(GunShotMuzzle, RightGun.position, LeftGun.rotation) as Transform;
							clone2.Translate(RightGun.right * -0.2f, Space.World);
							clone2.localScale = new Vector3(Random.Range(0.5f, 1.0f), Random.Range(0.3f, 0.6f), Random.Range(0.3f, 0.6f));
							Destroy(clone2.gameObject, 0.1f);
						}
						if (GunShotBarrel) {
							Transform clone1;
							clone1 = Instantiate(GunShotBarrel, LeftGun.position, LeftGun.rotation) as Transform;
							clone1.Translate(LeftGun.forward * Random.Range(-0.01f, 0.03f), Space.Self);
							clone1.Rotate(LeftGun.up * 90, Space.World);
							clone1.Rotate(LeftGun.forward * Random.Range(-45, 45), Space.World);
							clone1.rigidbody.AddForce(clone1.up * 30.0f);
							clone1.rigidbody.AddForce(clone1.right * -80.0f);
							Destroy(clone1.gameObject, 10.0f);
							Transform clone2;
							clone2 = Instantiate(GunShotBarrel, RightGun.position, LeftGun.rotation) as Transform;
							clone2.Translate(RightGun.forward * Random.Range(-0.01f, 0.03f), Space.Self);
							clone2.Rotate(LeftGun.up * 90, Space.World);
							clone2.Rotate(LeftGun.forward * Random.Range(-45, 45), Space.World);
							clone2.rigidbody.AddForce(clone2.up * -30.0f);
							clone2.rigidbody.AddForce(clone2.right * -80.0f);
							Destroy(clone2.gameObject, 10.0f);
						}
						GunAmmo -= 2;
						GameObject.Find("Statistics").GetComponent<Statistics>().CurrentGunShots += 2;
						audio.PlayOneShot(GunShotSound);
					}
					// Set on every frame the trigger is held with ammo, even between volleys, so
					// the tips keep spinning at full rate; it decays once released.
					GunTipRotation = 1400.0f;
				}
				// The end sound plays on release only if a volley fired within the last second.
				if (Input.GetKeyUp("mouse 0") && TimeSinceLastGunShot < 1.0f) {
					audio.PlayOneShot(GunShotEndSound);
				}
			} else if (CurrentWeapon == 2) {
				// Holding the trigger repeats rockets at RocketShotRate while ammo lasts.
				if (RocketAmmo > 0 && Input.GetKey("mouse 0") && TimeSinceLastRocketShot > RocketShotRate) {
					TimeSinceLastRocketShot = 0.0f;
					Transform RocketClone = null;
					if (RocketShot) {
						RocketClone = Instantiate(RocketShot, Rocket.position, Rocket.rotation) as Transform;
						// The cast truncates fractional damage, e.g. 20.7 becomes 20.
						RocketClone.GetComponent<RocketShot>().Damage = (int)RocketShotDamage;
						// Jitter: a sideways offset of ±0.05 with equal odds, plus a forward 0.05
						// half the time.
						if (Random.value > 0.5) {
							RocketClone.Translate(Rocket.right * -0.05f, Space.World);
						} else {
							RocketClone.Translate(Rocket.right * 0.05f, Space.World);
						}
						if (Random.value > 0.5) {
							RocketClone.Translate(Rocket.forward * 0.05f, Space.World);
						}
						RocketClone.rigidbody.AddForce(RocketClone.up * -150.0f);
					}
					// The muzzle is placed at RocketClone, so it needs the RocketShot prefab too.
					if (RocketShotMuzzle && RocketShot) {
						Transform clone1;
						clone1 = Instantiate(RocketShotMuzzle, RocketClone.position, UpperBody.rotation) as Transform;
						clone1.Translate(clone1.forward * 0.1f, Space.World);
					}
					// Ammo, statistics and sound update even when no RocketShot prefab is
					// assigned.
					RocketAmmo--;
					GameObject.Find("Statistics").GetComponent<Statistics>().CurrentRocketShots++;
					audio.PlayOneShot(RocketShotSound);
				}
			} else if (CurrentWeapon == 3) {
				// Both laser timers advance only while the trigger is held; the charge is capped
				// at LaserShotPowerUpTime.
				if (Input.GetKey("mouse 0")) {
					TimeSinceLastLaserShot += Time.deltaTime;
					TimeSinceLaserPowerUp += Time.deltaTime;
					if (TimeSinceLaserPowerUp > LaserShotPowerUpTime) {
						TimeSinceLaserPowerUp = LaserShotPowerUpTime;
					}
					if (LaserTipRotation < 2000.0f) {
						// Tip spin grows faster the longer the charge, until it passes 2000.
						LaserTipRotation += TimeSinceLaserPowerUp * 50;
					}
					PowerUp.particleEmitter.emit = true;
					// The power-up sound starts once, when the trigger is pressed.
					if (LaserShotPowerUpSound && Input.GetKeyDown("mouse 0")) {
						audio.PlayOneShot(LaserShotPowerUpSound);
					}
				}
				// Fires on release only once the held time since the last shot, summed over
				// presses, exceeds LaserShotRate; otherwise the charge is kept and the PowerUp
				// emitter keeps emitting.
				if (Input.GetKeyUp("mouse 0") && TimeSinceLastLaserShot > LaserShotRate) {
					TimeSinceLastLaserShot = 0.0f;
					// Damage and width scale linearly with the charge fraction; with defaults, 1.5
					// s of 3 gives 1 + 9 × 0.5 = 5.5 damage and 0.01 + 0.19 × 0.5 = 0.105 width.
					LaserShotDamage = LaserShotMinDamage + (LaserShotMaxDamage - LaserShotMinDamage) * (TimeSinceLaserPowerUp / LaserShotPowerUpTime);
					Transform LaserClone;
					LaserClone = Instantiate(LaserShot, LaserTip.position, UpperBody.rotation) as Transform;
					LaserClone.Rotate(UpperBody.up * -90, Space.Self);
					LaserClone.Translate(UpperBody.forward * -0.1f, Space.World);
					LaserShotWidth = LaserShotMinWidth + (LaserShotMaxWidth - LaserShotMinWidth) * (TimeSinceLaserPowerUp / LaserShotPowerUpTime);
					LaserClone.GetComponent<LineRenderer>().SetWidth(LaserShotWidth, LaserShotWidth);
					LaserClone.GetComponent<LaserShot>().LaserWidth = LaserShotWidth;
					LaserClone.GetComponent<LaserShot>().Damage = LaserShotDamage;
					// Reset only after damage and width have read the charge; resetting earlier
					// would make every shot minimum strength.
					TimeSinceLaserPowerUp = 0.0f;
					Transform clone1;
					clone1 = Instantiate(LaserShotMuzzle, LaserTip.position, UpperBody.rotation) as Transform;
					// Muzzle emission scales with damage, e.g. 5.5 damage gives 11 to 22.
					clone1.particleEmitter.minEmission = LaserShotDamage * 2;
					clone1.particleEmitter.maxEmission = LaserShotDamage * 4;
					PowerUp.particleEmitter.emit = false;
					// Adds the truncated damage, not a shot count, e.g. 5.5 adds 5.
					GameObject.Find("Statistics").GetComponent<Statistics>().CurrentLaserShots += (int)LaserShotDamage;
					audio.PlayOneShot(LaserShotSound);
				}
			}
			// Spin decays geometrically per frame, so it shrinks toward zero in ever smaller steps
			// without reaching it.
			if (GunTipRotation > 0.0f) {
				LeftGunTip.Rotate(Vector3.right, GunTipRotation * Time.deltaTime, Space.Self);
				RightGunTip.Rotate(Vector3.right, GunTipRotation * Time.deltaTime, Space.Self);
				GunTipRotation *= 0.95f;
			}
			if (LaserTipRotation > 0.0f) {
				LaserTip.Rotate(Vector3.up, LaserTipRotation * Time.deltaTime, Space.Self);
				LaserTipRotation *= 0.98f;
			}
			// Scrolling up from 3 wraps to 1 and down from 1 wraps to 3.
			if (Input.GetAxis("Mouse ScrollWheel") > 0) {
				if (CurrentWeapon < 3) {
					CurrentWeapon += 1;
				} else {
					CurrentWeapon = 1;
				}
			} else if (Input.GetAxis("Mouse ScrollWheel") < 0) {
				if (CurrentWeapon > 1) {
					CurrentWeapon -= 1;
				} else {
					CurrentWeapon = 3;
				}
			}
		}
		
		// Weapon Change
		if (Input.GetKeyDown("1") && CurrentWeapon != 1) {
			CurrentWeapon = 1;
		}
		if (Input.GetKeyDown("2") && CurrentWeapon != 2) {
			CurrentWeapon = 2;
		}
		if (Input.GetKeyDown("3") && CurrentWeapon != 3) {
			CurrentWeapon = 3;
		}
		
		// Shield Regenerate, stopped with time while paused
		if (Shield < MaxShield) {
			Shield += ShieldRegenerate * Time.timeScale;
		} else if (Shield != MaxShield) {
			Shield = MaxShield;
		}
		Shield = Mathf.Clamp(Shield, 0, MaxShield);
		
		// Damage Effects
		if (Health <= MaxHealth * 0.5f) {
			transform.Find("UpperBody/Burn1").particleEmitter.emit = true;
		} else {
			transform.Find("UpperBody/Burn1").particleEmitter.emit = false;
		}
		if (Health <= MaxHealth * 0.4f) {
			transform.Find("UpperBody/Burn2").particleEmitter.emit = true;
		} else {
			transform.Find("UpperBody/Burn2").particleEmitter.emit = false;
		}
		if (Health <= MaxHealth * 0.3f) {
			transform.Find("UpperBody/Burn3").particleEmitter.emit = true;
		} else {
			transform.Find("UpperBody/Burn3").particleEmitter.emit = false;
		}
		if (Health <= MaxHealth* 0.2f) {
			transform.Find("UpperBody/Burn4").particleEmitter.emit = true;
		} else {
			transform.Find("UpperBody/Burn4").particleEmitter.emit = false;
		}
		if (Health <= MaxHealth * 0.1f) {
			transform.Find("UpperBody/Burn5").particleEmitter.emit = true;
		} else {
			transform.Find("UpperBody/Burn5").particleEmitter.emit = false;
		}
		
		// Death
		if (Health <= 0) {
			Instantiate(DeadEffect, transform.position, transform.rotation);
			LeftGun.gameObject.AddComponent(typeof(Rigidbody));
			LeftGun.rigidbody.AddForceAtPosition(Vector3.one * 50, transform.position);
			LeftGun.gameObject.AddComponent(typeof(BoxCollider));
			LeftGun.parent = null;
			RightGun.gameObject.AddComponent(typeof(Rigidbody));
			RightGun.rigidbody.AddForceAtPosition(Vector3.one * -50, transform.position);
			RightGun.gameObject.AddComponent(typeof(BoxCollider));
			RightGun.parent = null;
			LeftGunTip.gameObject.AddComponent(typeof(Rigidbody));
			LeftGunTip.rigidbody.AddForceAtPosition(Vector3.one * 50, transform.position);
			LeftGunTip.gameObject.AddComponent(typeof(BoxCollider));
			LeftGunTip.parent = null;
			RightGunTip.gameObject.AddComponent(typeof(Rigidbody));
			RightGunTip.rigidbody.AddForceAtPosition(Vector3.one * -50, transform.position);
			RightGunTip.gameObject.AddComponent(typeof(BoxCollider));
			RightGunTip.parent = null;
			LaserTip.gameObject.AddComponent(typeof(Rigidbody));
			LaserTip.rigidbody.AddForceAtPosition(Vector3.one * 50, transform.position);
			LaserTip.gameObject.AddComponent(typeof(BoxCollider));
			LaserTip.parent = null;
			Rocket.gameObject.AddComponent(typeof(Rigidbody));
			Rocket.rigidbody.AddForceAtPosition(Vector3.one * -50, transform.position);
			Rocket.gameObject.AddComponent(typeof(BoxCollider));
			Rocket.parent = null;
			GameObject.Find("Statistics").GetComponent<Statistics>().CurrentTimePlayed = Time.timeSinceLevelLoad;
			Destroy(gameObject);
		}
	}
	
	public void OnGUI() {
		GUI.skin = GUIskin;
		// Eases 10% of the remaining distance per GUI call toward the right edge minus the texture
		// width, e.g. on an 800-wide screen with a 256 texture, 800 becomes 774.4.
		HUDPosX -= (HUDPosX - (Screen.width - HUDTexture.width)) * 0.1f;
		GUI.DrawTexture(new Rect(HUDPosX, HUDPosY, 256, 256), HUDTexture);
		// Bars are 152 pixels at full value, e.g. Health 50 of 100 draws 76; zero or above-maximum
		// values draw no bar.
		if (Health > 0 && Health <= MaxHealth) {
			GUI.Box(new Rect(HUDPosX + 17, HUDPosY + 11, 152 * (Health / MaxHealth), 32), "", "Health");
		}
		if (Shield > 0 && Shield <= MaxShield) {
			GUI.Box(new Rect(HUDPosX + 17, HUDPosY + 64, 152 * (Shield / MaxShield), 32), "", "Shield");
		}
		if (CurrentWeapon == 1) {
			GUI.DrawTexture(new Rect(HUDPosX + 147, HUDPosY - 21, 128, 128), HUDGunTexture);
			GUI.Box(new Rect(HUDPosX + 182, HUDPosY + 88, 64, 32), GunAmmo.ToString(), "Ammo");
		} else if (CurrentWeapon == 2) {
			GUI.DrawTexture(new Rect(HUDPosX + 147, HUDPosY - 21, 128, 128), HUDRocketTexture);
			GUI.Box(new Rect(HUDPosX + 182, HUDPosY + 88, 64, 32), RocketAmmo.ToString(), "Ammo");
		} else if (CurrentWeapon == 3) {
			GUI.DrawTexture(new Rect(HUDPosX + 147, HUDPosY - 21, 128, 128), HUDLaserTexture);
			GUI.Box(new Rect(HUDPosX + 182, HUDPosY + 88, 64, 32), "-", "Ammo");
		}
		// Steps are per GUI call, not per second, e.g. 0 reaches a HighScore of 50 after five
		// calls.
		if (DisplayedScore < HighScore){
			DisplayedScore += 10;
		} else if (DisplayedScore > HighScore) {
			DisplayedScore -= 100;
		}
		GUI.Box(new Rect(5, 5, 192, 64), DisplayedScore.ToString());
	}

	/// <summary>
	/// Gets a static ctx object from a Java class through Unity's Android bridge and calls its
	/// hideplusOneButton method with true; the using blocks dispose both Java references.
	/// </summary>
	private void GPlusFalse()
	{	
		using(AndroidJavaClass jc = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		{
	    	using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("ctx"))
	        {
	        	jo.Call("hideplusOneButton", true);
	   		}
	    }
	}
}
