/*
 * Drives a player character from keyboard and mouse, and draws its HUD. Start caches child
 * transforms, the starting health and shield, and an off-screen HUD position, so it must run
 * before Update uses them. Each Update moves the player with WASD inside a box, turns the body
 * toward its heading and aims the UpperBody at the mouse point on the ground plane. It then fires
 * the selected gun, rocket or laser, handles weapon switching and shield regeneration, shows burn
 * effects as health drops, and breaks the player apart at zero health. OnGUI reads the same
 * health, shield, weapon and ammo fields to slide in and draw the HUD.
 */
using UnityEngine;

public class ThirdPersonPlayerControls : MonoBehaviour
{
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
	/// <summary>
	/// HUD origin in screen pixels. It starts at the right screen edge and OnGUI eases it leftward.
	/// </summary>
	private float HUDPosX;
	private float HUDPosY;
	/// <summary>
	/// Gun and rocket timers grow by Time.deltaTime every frame. The two laser timers grow only
	/// while the mouse button is held with the laser selected.
	/// </summary>
	private float TimeSinceLastGunShot;
	private float TimeSinceLastRocketShot;
	private float TimeSinceLastLaserShot;
	/// <summary>
	/// Laser charge in seconds, capped at LaserShotPowerUpTime. Its ratio to that cap scales laser
	/// damage and width.
	/// </summary>
	private float TimeSinceLaserPowerUp;
	private float LaserShotDamage;
	/// <summary>
	/// The inspector value becomes MaxHealth in Start, which scales the HUD bar and the burn
	/// thresholds.
	/// </summary>
	public float Health = 100;
	public float Shield = 100f;
	/// <summary>
	/// Added once per frame, not per second.
	/// </summary>
	public float ShieldRegenerate = 0.01f;
	/// <summary>
	/// Copied to both axes in Start; a speed limit in world units per second.
	/// </summary>
	public float MaxSpeed = 1f;
	/// <summary>
	/// Added to an axis speed each frame its key is held.
	/// </summary>
	public float Acceleration = 0.1f;
	public int GunAmmo = 100;
	public int RocketAmmo = 20;
	public float GunShotSpeed = 100f;
	/// <summary>
	/// Minimum seconds between gun volleys.
	/// </summary>
	public float GunShotRate = 0.2f;
	/// <summary>
	/// Half-range in degrees of the random rotation given to each bullet.
	/// </summary>
	public float GunShotSpread = 5f;
	public float RocketShotRate = 0.2f;
	public float LaserShotRate = 1f;
	public float LaserShotMinDamage = 1f;
	public float LaserShotMaxDamage = 10f;
	public float LaserShotPowerUpTime = 3f;
	public float LaserShotMinWidth = 0.01f;
	public float LaserShotMaxWidth = 0.2f;
	/// <summary>
	/// 1 is the gun, 2 the rocket, 3 the laser; any other value fires nothing and shows no weapon
	/// icon.
	/// </summary>
	public int CurrentWeapon = 1;
	public float ShieldRange = 0.5f;
	/// <summary>
	/// Symmetric limits around the origin: x bounds world x and y bounds world z.
	/// </summary>
	public Vector2 BoxMovementLimit = new Vector2(6f, 6f);
	private float SpeedX;
	private float SpeedY;
	private float MaxSpeedX;
	private float MaxSpeedY;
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
	/// Only the y value (heading yaw in degrees) is read, when the body turns.
	/// </summary>
	private Vector3 RotateTarget;
	/// <summary>
	/// Gun-tip spin in degrees per second. It is set while firing and decays each frame.
	/// </summary>
	private float GunTipRotation;
	private float LaserTipRotation;
	private float LaserShotWidth;
	/// <summary>
	/// Scratch reference reused for every spawned object, so it only holds the latest spawn.
	/// </summary>
	private Transform ObjectCopy;
	private Transform MuzzleCopy;
	private float MaxHealth;
	private float MaxShield;
	private int HighScore;
	private int DisplayedScore;

	void Start ()
	{
		MaxSpeedX = MaxSpeedY = MaxSpeed;

		// Captured before any change so the HUD bars and burn thresholds have a fixed 100% value.
		MaxHealth = Health;
		MaxShield = Shield;

		// Paths must match the child hierarchy. Update dereferences these transforms without
		// checks, so a missing child fails there.
		LowerBody = transform.Find("LowerBody");
		UpperBody = transform.Find("UpperBody");
		LeftGun = transform.Find("UpperBody/LeftGun");
		RightGun = transform.Find("UpperBody/RightGun");
		LeftGunTip = transform.Find("UpperBody/LeftGunTip");
		RightGunTip = transform.Find("UpperBody/RightGunTip");
		LaserTip = transform.Find("UpperBody/LaserTip");
		Rocket = transform.Find("UpperBody/Rocket");
		PowerUp = transform.Find ("UpperBody/PowerUp");

		// Places the HUD at the right edge so OnGUI can slide it in.
		HUDPosX = Screen.width;
		HUDPosY = 0;
	}

	void Update ()
	{
		// Speed builds by Acceleration per frame: with defaults 0.1 and 1, ten frames reach full
		// speed. A slight float overshoot is snapped to the cap on a later frame.
		if(Input.GetKey("d")) {
			if(SpeedX < MaxSpeedX) {
				SpeedX += Acceleration;
			}
			else {
				SpeedX = MaxSpeedX;
			}
			RotateTarget = new Vector3 (270, 180, 0);
		}
		else if(Input.GetKey("a")) {
			if(SpeedX > -MaxSpeedX) {
				SpeedX -= Acceleration;
			}
			else {
				SpeedX = -MaxSpeedX;
			}
			RotateTarget = new Vector3 (270, 0, 0);
		}
		else {
			// With no key held, speed decays 10% per frame (1, 0.9, 0.81, ...) and approaches zero
			// without reaching it.
			SpeedX *= 0.9f;
		}
		// Moves along the world axes, as the keys do, while the body yaws below toward the
		// heading; the x and z clamps that follow act on world position after the move.
		transform.Translate(Vector3.right * SpeedX * Time.deltaTime, Space.World);

		if(transform.position.x > BoxMovementLimit.x) {
			transform.position = new Vector3(BoxMovementLimit.x, transform.position.y, transform.position.z);
		}
		if(transform.position.x < -BoxMovementLimit.x) {
			transform.position = new Vector3(-BoxMovementLimit.x, transform.position.y, transform.position.z);
		}

		// Same scheme as A/D, applied to world z.
		if(Input.GetKey("w")) {
			if(SpeedY < MaxSpeedY) {
				SpeedY += Acceleration;
			}
			else {
				SpeedY = MaxSpeedY;
			}
			RotateTarget = new Vector3 (270, 90, 0);
		}
		else if(Input.GetKey("s")) {
			if(SpeedY > -MaxSpeedY) {
				SpeedY -= Acceleration;
			}
			else {
				SpeedY = -MaxSpeedY;
			}
			RotateTarget = new Vector3 (270, 270, 0);
		}
		else {
			SpeedY *= 0.9f;
		}

		transform.Translate(Vector3.forward * SpeedY * Time.deltaTime, Space.World);

		if(transform.position.z > BoxMovementLimit.y) {
			transform.position = new Vector3(transform.position.x, transform.position.y, BoxMovementLimit.y);
		}
		if(transform.position.z < -BoxMovementLimit.y) {
			transform.position = new Vector3(transform.position.x, transform.position.y, -BoxMovementLimit.y);
		}

		// Diagonal headings override the single-key ones set above. W+A+D gives 135, the same as
		// W+D.
		if(Input.GetKey("w") && Input.GetKey("a") && Input.GetKey("d")) {
			RotateTarget = new Vector3 (270, 135, 0);
		}
		else if(Input.GetKey("w") && Input.GetKey("a")) {
			RotateTarget = new Vector3 (270, 45, 0);
		}
		else if(Input.GetKey("w") && Input.GetKey("d")) {
			RotateTarget = new Vector3 (270, 135, 0);
		}
		else if(Input.GetKey("s") && Input.GetKey("d")) {
			RotateTarget = new Vector3 (270, 225, 0);
		}
		else if(Input.GetKey("s") && Input.GetKey("a")) {
			RotateTarget = new Vector3 (270, 315, 0);
		}


		// Turns the whole player by 10% of the gap between LowerBody's yaw and the target each
		// frame. Example: yaw 0 toward target 90 adds 9 degrees.
		transform.eulerAngles = new Vector3 (transform.eulerAngles.x, transform.eulerAngles.y - (LowerBody.eulerAngles.y - RotateTarget.y) * 0.1f, transform.eulerAngles.z);

		LowerBody.animation.Play("Walk");
		
		// The dominant axis sets the walk speed; a negative speed plays the animation backwards.
		// The int cast truncates, so distance grows only at speeds of 1 or more, e.g. 1 per frame
		// at the default full speed.
		if(Mathf.Abs(SpeedX) > Mathf.Abs(SpeedY)) {
			LowerBody.animation["Walk"].speed = SpeedX * 2;
			GameObject.Find("Statistics").GetComponent<Statistics>().CurrentDistanceWalked += (int)Mathf.Abs(SpeedX);
		}
		else {
			LowerBody.animation["Walk"].speed = SpeedY * 2;
			GameObject.Find("Statistics").GetComponent<Statistics>().CurrentDistanceWalked += (int)Mathf.Abs(SpeedY);
		}

		// Casts the mouse ray onto a horizontal plane at the player's height. If it hits, the
		// reticle moves there and the upper body faces a point 0.75 above it, with pitch then
		// zeroed so it turns only in yaw and roll.
		Plane p = new Plane(Vector3.up, transform.position);
		Ray r = Camera.main.ScreenPointToRay(Input.mousePosition);
		float d = 0;
		if(p.Raycast(r, out d)) {
			Vector3 hit = r.GetPoint(d);
			Reticle.position = hit;

			UpperBody.LookAt(Reticle.position + new Vector3 (0, 0.75f, 0));
			UpperBody.eulerAngles = new Vector3 (0, UpperBody.eulerAngles.y, UpperBody.eulerAngles.z);
		}

		TimeSinceLastGunShot += Time.deltaTime;
		TimeSinceLastRocketShot += Time.deltaTime;
		
		if(CurrentWeapon == 1) {
			// Two shots are fired per trigger, so a volley needs two rounds.
			if(Input.GetKey("mouse 0") && GunAmmo > 1) {
				// Fires once the timer passes GunShotRate. Holding the button between volleys only
				// keeps the tips spinning.
				if(TimeSinceLastGunShot > GunShotRate) {
					TimeSinceLastGunShot = 0;
					if(GunShot) {
						// Each bullet starts at its gun with a small random forward jitter and a
						// 0.3 push along the body. It is tilted by the random spread, then pushed
						// along its own right axis, which serves as its flight direction. Both
						// bullets take LeftGun's rotation.
						ObjectCopy = Instantiate(GunShot, LeftGun.position, LeftGun.rotation) as Transform;
						ObjectCopy.Translate(LeftGun.forward * Random.Range(-0.01f, 0.03f), Space.World);
						ObjectCopy.Translate(UpperBody.forward * 0.3f, Space.Self);
						ObjectCopy.Rotate(LeftGun.right * Random.Range(-GunShotSpread, GunShotSpread), Space.World);
						ObjectCopy.rigidbody.AddForce(ObjectCopy.right * GunShotSpeed);

						ObjectCopy = Instantiate(GunShot, RightGun.position, LeftGun.rotation) as Transform;
						ObjectCopy.Translate(RightGun.forward * Random.Range(-0.01f, 0.03f), Space.World);
						ObjectCopy.Translate(UpperBody.forward * 0.3f, Space.Self);
						ObjectCopy.Rotate(RightGun.right * Random.Range(-GunShotSpread, GunShotSpread), Space.World);
						ObjectCopy.rigidbody.AddForce(ObjectCopy.right * GunShotSpeed);
					}
					// Muzzle flashes get a random scale and last 0.1 seconds.
					if(GunShotMuzzle) {
						ObjectCopy = Instantiate(GunShotMuzzle, LeftGun.position, LeftGun.rotation) as Transform;
						ObjectCopy.Translate(LeftGun.right * 0.2f, Space.Self);
						ObjectCopy.localScale = new Vector3 (Random.Range(0.5f, 1f), Random.Range(0.3f, 0.6f), Random.Range(0.3f, 0.6f));
						Destroy(ObjectCopy.gameObject, 0.1f);

						ObjectCopy = Instantiate(GunShotMuzzle, RightGun.position, LeftGun.rotation) as Transform;
						ObjectCopy.Translate(RightGun.right * -0.2f, Space.Self);
						ObjectCopy.localScale = new Vector3 (Random.Range(0.5f, 1f), Random.Range(0.3f, 0.6f), Random.Range(0.3f, 0.6f));
						Destroy(ObjectCopy.gameObject, 0.1f);
					}
					// Spent casings are pushed sideways and up (down for the right gun), and are
					// removed after 10 seconds.
					if(GunShotBarrel) {
						ObjectCopy = Instantiate(GunShotBarrel, LeftGun.position, LeftGun.rotation) as Transform;
						ObjectCopy.Translate(LeftGun.forward * Random.Range(-0.01f, 0.03f), Space.World);
						ObjectCopy.Rotate(LeftGun.up * 90, Space.Self);
						ObjectCopy.Rotate(LeftGun.forward * Random.Range(-45, 45), Space.Self);
						ObjectCopy.rigidbody.AddForce(ObjectCopy.up * 30);
						ObjectCopy.rigidbody.AddForce(ObjectCopy.right * -80);
						Destroy(ObjectCopy.gameObject, 10);

						ObjectCopy = Instantiate(GunShotBarrel, RightGun.position, LeftGun.rotation) as Transform;
						ObjectCopy.Translate(RightGun.forward * Random.Range(-0.01f, 0.03f), Space.World);
						ObjectCopy.Rotate(LeftGun.up * 90, Space.Self);
						ObjectCopy.Rotate(LeftGun.forward * Random.Range(-45, 45), Space.Self);
						ObjectCopy.rigidbody.AddForce(ObjectCopy.up * -30);
						ObjectCopy.rigidbody.AddForce(ObjectCopy.right * -80);
						Destroy(ObjectCopy.gameObject, 10);
					}
					// With one round left, the GunAmmo > 1 check blocks further volleys.
					GunAmmo -= 2;
					GameObject.Find("Statistics").GetComponent<Statistics>().CurrentGunShots += 2;
					audio.PlayOneShot(GunShotSound);
				}
				// Held at full spin while the trigger is down; the decay below runs after release.
				GunTipRotation = 1400;
			}
			// Plays the spin-down sound on release only if a volley fired within the last second.
			if(Input.GetKeyUp("mouse 0") && TimeSinceLastGunShot < 1f) {
				audio.PlayOneShot(GunShotEndSound);
			}
		}
		else if(CurrentWeapon == 2) {
			// One rocket per RocketShotRate while held and ammo remains.
			if(RocketAmmo > 0 && Input.GetKey("mouse 0") && TimeSinceLastRocketShot > RocketShotRate) {
				TimeSinceLastRocketShot = 0;
				if(RocketShot) {
					// The rocket is offset randomly to one side by 0.05, is moved 0.05 forward
					// half the time, and is pushed along its negative up axis.
					ObjectCopy = Instantiate(RocketShot, Rocket.position, Rocket.rotation) as Transform;
					if(Random.value > 0.5) {
						ObjectCopy.Translate(Rocket.right * -0.05f, Space.Self);
					}
					else {
						ObjectCopy.Translate(Rocket.right * 0.05f, Space.Self);
					}
					if(Random.value > 0.5) {
						ObjectCopy.Translate(Rocket.forward * 0.05f, Space.Self);
					}
					ObjectCopy.rigidbody.AddForce(ObjectCopy.up * -150);
				}
				if(RocketShotMuzzle && RocketShot) {
					// Uses ObjectCopy from the rocket spawn above, so it needs the RocketShot
					// prefab too.
					MuzzleCopy = Instantiate(RocketShotMuzzle, ObjectCopy.position, UpperBody.rotation) as Transform;
					MuzzleCopy.Translate(MuzzleCopy.forward * 0.1f, Space.Self);
				}
				// Ammo and the shot count are updated even when the RocketShot prefab is unset.
				RocketAmmo--;
				GameObject.Find("Statistics").GetComponent<Statistics>().CurrentRocketShots++;
				audio.PlayOneShot(RocketShotSound);
			}
		}
		else if(CurrentWeapon == 3) {
			if(Input.GetKey("mouse 0")) {
				// This timer runs only while the button is held, so the release check below
				// compares held time since the last laser shot, not wall time.
				TimeSinceLastLaserShot += Time.deltaTime;
				TimeSinceLaserPowerUp += Time.deltaTime;
				if(TimeSinceLaserPowerUp > LaserShotPowerUpTime) {
					TimeSinceLaserPowerUp = LaserShotPowerUpTime;
				}

				// Tip spin grows faster the longer the charge, until it passes 2000.
				if(LaserTipRotation < 2000) {
					LaserTipRotation += TimeSinceLaserPowerUp * 50;
				}

				PowerUp.particleEmitter.emit = true;

				if(LaserShotPowerUpSound && Input.GetKeyDown("mouse 0")) {
					// Played once, when the trigger is pressed.
					audio.PlayOneShot(LaserShotPowerUpSound);
				}
			}
			// Fires on release only after more than LaserShotRate of held time. An earlier release
			// fires nothing, and the charge and the PowerUp emitter carry over to the next press.
			if(Input.GetKeyUp("mouse 0") && TimeSinceLastLaserShot > LaserShotRate) {
				TimeSinceLastLaserShot = 0;

				// Linear in charge. With defaults 1, 10 and 3, a 1.5 second charge gives 1 + 9 ×
				// 0.5 = 5.5 damage and width 0.01 + 0.19 × 0.5 = 0.105.
				LaserShotDamage = LaserShotMinDamage + (LaserShotMaxDamage - LaserShotMinDamage) * (TimeSinceLaserPowerUp / LaserShotPowerUpTime);

				// The beam needs a LineRenderer and a LaserShot component. It is turned −90
				// degrees about the body's up axis and pulled back 0.1.
				ObjectCopy = Instantiate(LaserShot, LaserTip.position, UpperBody.rotation) as Transform;
				ObjectCopy.Rotate(UpperBody.up * -90, Space.World);
				ObjectCopy.Translate(UpperBody.forward * -0.1f, Space.Self);
				LaserShotWidth = LaserShotMinWidth + (LaserShotMaxWidth - LaserShotMinWidth) * (TimeSinceLaserPowerUp / LaserShotPowerUpTime);
				ObjectCopy.GetComponent<LineRenderer>().SetWidth(LaserShotWidth, LaserShotWidth);
				ObjectCopy.GetComponent<LaserShot>().LaserWidth = LaserShotWidth;
				ObjectCopy.GetComponent<LaserShot>().Damage = LaserShotDamage;

				// Clears the charge so the next shot starts from minimum damage.
				TimeSinceLaserPowerUp = 0;

				ObjectCopy = Instantiate(LaserShotMuzzle, LaserTip.position, UpperBody.rotation) as Transform;
				// The muzzle burst scales with damage: 5.5 damage emits 11 to 22 particles.
				ObjectCopy.particleEmitter.minEmission = LaserShotDamage * 2;
				ObjectCopy.particleEmitter.maxEmission = LaserShotDamage * 4;

				PowerUp.particleEmitter.emit = false;

				// Adds the truncated damage, so a 5.5 shot counts as 5.
				GameObject.Find("Statistics").GetComponent<Statistics>().CurrentLaserShots += (int)LaserShotDamage;

				audio.PlayOneShot(LaserShotSound);
			}
		}

		// Spin decays 5% per frame: 1400 falls to about 64 after 60 frames.
		if(GunTipRotation > 0) {
			LeftGunTip.Rotate (Vector3.right, GunTipRotation * Time.deltaTime, Space.Self);
			RightGunTip.Rotate (Vector3.right, GunTipRotation * Time.deltaTime, Space.Self);
			GunTipRotation *= 0.95f;
		}

		if(LaserTipRotation > 0) {
			LaserTip.Rotate (Vector3.up, LaserTipRotation * Time.deltaTime, Space.Self);
			LaserTipRotation *= 0.98f;
		}

		// Scrolling cycles weapons, wrapping 3 to 1 upward and 1 to 3 downward.
		if(Input.GetAxis("Mouse ScrollWheel") > 0) {
			if(CurrentWeapon < 3) {
				CurrentWeapon++;
			}
			else {
				CurrentWeapon = 1;
			}
		}
		else if(Input.GetAxis("Mouse ScrollWheel") < 0) {
			if(CurrentWeapon > 1) {
				CurrentWeapon--;
			}	
			else {
				CurrentWeapon = 3;
			}
		}

		// Number keys choose a weapon directly and are checked after the scroll wheel.
		if(Input.GetKeyDown("1") && CurrentWeapon != 1) {
			CurrentWeapon = 1;
		}
		if(Input.GetKeyDown("2") && CurrentWeapon != 2) {
			CurrentWeapon = 2;
		}
		if(Input.GetKeyDown("3") && CurrentWeapon != 3) {
			CurrentWeapon = 3;
		}

		if(Shield < MaxShield) {
			// Flat amount per frame, so regeneration depends on frame rate; an overshoot is
			// clamped to MaxShield below.
			Shield += ShieldRegenerate;
		}
		else {
			if(Shield != MaxShield) {
				Shield = MaxShield;
			}
		}
		// Also keeps Shield from going below zero.
		Shield = Mathf.Clamp(Shield, 0, MaxShield);

		// Burn effects stack as health falls below 50, 40, 30, 20 and 10% of MaxHealth. For
		// example, 25 of 100 turns on Burn1 to Burn3. The children are looked up again every
		// frame.
		if(Health <= MaxHealth * 0.5f) {
			transform.Find("UpperBody/Burn1").particleEmitter.emit = true;
		}
		else {
			transform.Find("UpperBody/Burn1").particleEmitter.emit = false;
		}
		if(Health <= MaxHealth * 0.4f) {
			transform.Find("UpperBody/Burn2").particleEmitter.emit = true;
		}
		else {
			transform.Find("UpperBody/Burn2").particleEmitter.emit = false;
		}
		if(Health <= MaxHealth * 0.3f) {
			transform.Find("UpperBody/Burn3").particleEmitter.emit = true;
		}
		else {
			transform.Find("UpperBody/Burn3").particleEmitter.emit = false;
		}
		if(Health <= MaxHealth * 0.2f) {
			transform.Find("UpperBody/Burn4").particleEmitter.emit = true;
		}
		else {
			transform.Find("UpperBody/Burn4").particleEmitter.emit = false;
		}
		if(Health <= MaxHealth * 0.1f) {
			transform.Find("UpperBody/Burn5").particleEmitter.emit = true;
		}
		else {
			transform.Find("UpperBody/Burn5").particleEmitter.emit = false;
		}
		// On death each gun part gets a Rigidbody, an outward push (alternating +50 and −50) and a
		// BoxCollider. It is then unparented so it survives the Destroy of the player below, and
		// play time is recorded first.
		if(Health <= 0) {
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

	void OnGUI ()
	{
		GUI.skin = GUIskin;

		// Eases the HUD 10% of the remaining gap per call toward Screen.width minus the texture
		// width. With a 1024 screen and a 256 texture it goes 1024, 998.4, and so on toward 768.
		// OnGUI can run several times per frame, so the slide speed depends on GUI events.
		HUDPosX -= (HUDPosX - (Screen.width - HUDTexture.width)) * 0.1f;

		GUI.DrawTexture(new Rect(HUDPosX, HUDPosY, 256, 256), HUDTexture);
		// Bars are up to 152 px wide, scaled by the remaining fraction, and are drawn only for
		// values in (0, max].
		if(Health > 0 && Health <= MaxHealth) {
			GUI.Box(new Rect(HUDPosX + 17, HUDPosY + 11, 152 * (Health / MaxHealth), 32), "", "Health");
		}
		if(Shield > 0 && Shield <= MaxShield) {
			GUI.Box(new Rect(HUDPosX + 17, HUDPosY + 64, 152 * (Shield / MaxShield), 32), "", "Shield");
		}
		if(CurrentWeapon == 1) {
			GUI.DrawTexture(new Rect(HUDPosX + 147, HUDPosY - 21, 128, 128), HUDGunTexture);
			GUI.Box(new Rect(HUDPosX + 182, HUDPosY + 88, 64, 32), GunAmmo.ToString(), "Ammo");
		}
		else if(CurrentWeapon == 2) {
			GUI.DrawTexture(new Rect(HUDPosX + 147, HUDPosY - 21, 128, 128), HUDRocketTexture);
			GUI.Box(new Rect(HUDPosX + 182, HUDPosY + 88, 64, 32), RocketAmmo.ToString(), "Ammo");
		}
		else if(CurrentWeapon == 3) {
			GUI.DrawTexture(new Rect(HUDPosX + 147, HUDPosY - 21, 128, 128), HUDLaserTexture);
			// The laser uses no ammo, so a dash is shown.
			GUI.Box(new Rect(HUDPosX + 182, HUDPosY + 88, 64, 32), "-", "Ammo");
		}

		// The shown score counts up by one per OnGUI call until it reaches HighScore.
		if(DisplayedScore < HighScore) {
			DisplayedScore++;
		}
		GUI.Box(new Rect(5, 5, 192, 64), DisplayedScore.ToString());
	}
}
