// The scenes Unity would load from its scene files: the objects, their components and field values,
// the prefabs they spawn, and blank placeholders for the art and sound.
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		// The host matches scene names ignoring case, so the lowercase win and lose are also found
		// by LoadLevel("Win"). Each builder runs only when its scene is loaded.
		EngineHost.RegisterScene("Boot", Boot);
		EngineHost.RegisterScene("Start", Start);
		EngineHost.RegisterScene("Game", Game);
		EngineHost.RegisterScene("ThirdPerson", ThirdPerson);
		EngineHost.RegisterScene("win", Win);
		EngineHost.RegisterScene("lose", Lose);
	}

	static Texture2D Texture(string name, int width, int height) { return new Texture2D(width, height) { name = name }; }
	/// <summary>
	/// A clip lasts one second, so an object that PlayClipAtPoint makes for it is destroyed one
	/// second of game time later.
	/// </summary>
	static AudioClip Clip(string name) { return new AudioClip { name = name, length = 1 }; }

	/// <summary>
	/// The position is local: with a parent it is an offset from that parent, so UpperBody at y 0.4
	/// sits 0.4 above PlayerMech. The parent is set first so the offset is taken in the new
	/// parent's space.
	/// </summary>
	static GameObject Object(string name, float x = 0, float y = 0, float z = 0, Transform parent = null)
	{
		var go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static void Boot()
	{
		var engine = Object("gamelogic_engine").AddComponent<gamelogic_engine>();
		engine.game_bg = Texture("game_bg", 800, 480);
		engine.txt_bg = Texture("txt_bg", 800, 480);
		engine.txt_exit_text = Texture("txt_exit_text", 440, 120);
		engine.txt_exit = Texture("txt_exit", 128, 64);
		engine._txt_rateus = Texture("txt_rateus", 128, 64);
		engine.txt_back = Texture("txt_back", 128, 64);
		engine.more_games = Texture("more_games", 128, 64);
		engine.download_games = Texture("download_games", 128, 64);
		engine.privacy_policy_prompt = Object("PrivacyPolicyPrompt");
	}

	static void Start()
	{
		GameObject menuObject = Object("MainMenu");
		menuObject.AddComponent<AudioSource>();
		var menu = menuObject.AddComponent<MainMenu>();
		menu.ClickSound = Clip("click");
		menu.privacy_policy_prompt = Object("PrivacyPolicyPrompt");
		GameObject home = Object("HomePanel");
		// Each entry is object:suffix. For example, PlayButton:start makes a child PlayButton of
		// HomePanel whose sprite is last_stand_start_on, which is the name Look prints next to it.
		foreach (string button in new[] { "PlayButton:start", "helpButton:help", "aboutButton:about", "shareButton:share", "soundButton:sound" })
			Object(button.Split(':')[0], parent: home.transform).AddComponent<UISprite>().spriteName = "last_stand_" + button.Split(':')[1] + "_on";
		// The Help and About panels are bare named objects with no components.
		Object("HelpPanel");
		Object("AboutPanel");
		var gui = Object("GUIMenu").AddComponent<GUIMenu>();
		gui.GUIskin = new GUISkin();
		gui.TitleTexture = Texture("Title", 512, 128);
		gui.MENUTexture = Texture("MENU", 256, 256);
		gui.StartTexture = Texture("Start", 128, 32);
		gui.ControlsTexture = Texture("Controls", 128, 32);
		gui.StatsTexture = Texture("Stats", 128, 32);
		gui.MoreTexture = Texture("More", 128, 32);
		gui.ClickSound = Clip("click");
	}

	/// <summary>An object for a prefab: EngineHost.Prefab keeps it out of the scene once it is built.</summary>
	static GameObject Prefab(string name, string tag = "Untagged") { return new GameObject(name) { tag = tag }; }

	static BoxCollider Collider(GameObject go, float size)
	{
		// A cube collider with equal sides: 0.1 for shots, 1.4 for enemies and crates.
		var box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(size, size, size);
		return box;
	}

	/// <summary>The mech: LowerBody, and UpperBody with its guns (right axis forward), tips, rocket pod
	/// (-up forward and up), charge emitter and five smoke emitters. Its controls are added by the caller.</summary>
	static GameObject Mech()
	{
		GameObject mech = Object("PlayerMech");
		mech.AddComponent<AudioSource>();
		Object("LowerBody", parent: mech.transform).AddComponent<Animation>();
		Transform upper = Object("UpperBody", 0, 0.4f, 0, mech.transform).transform;
		// Both guns turn -90 degrees about y, which points each gun's local right axis along the
		// mech's forward.
		Object("LeftGun", -0.3f, 0, 0, upper).transform.localRotation = Quaternion.Euler(0, -90, 0);
		Object("RightGun", 0.3f, 0, 0, upper).transform.localRotation = Quaternion.Euler(0, -90, 0);
		Object("LeftGunTip", -0.3f, 0, 0.2f, upper);
		Object("RightGunTip", 0.3f, 0, 0.2f, upper);
		Object("LaserTip", 0, 0, 0.3f, upper);
		Object("Rocket", 0, 0.4f, 0, upper).transform.localRotation = Quaternion.Euler(-135, 0, 0);
		foreach (string emitter in new[] { "PowerUp", "Burn1", "Burn2", "Burn3", "Burn4", "Burn5" })
			Object(emitter, parent: upper).AddComponent<ParticleEmitter>().emit = false;
		return mech;
	}

	/// <summary>Fills the fields that PlayerControls and ThirdPersonPlayerControls share by name, as a
	/// scene file does: the walking speed, the reticle, shot prefabs, sounds and HUD art.</summary>
	static void Arm(MonoBehaviour controls, Transform reticle)
	{
		// The shot prefabs are rebuilt on each call, so Game and ThirdPerson each get their own
		// set.
		GameObject gunShot = Prefab("GunShot");
		// Only gun shots have gravity turned off here; the rocket shot's Rigidbody is left as
		// created.
		gunShot.AddComponent<Rigidbody>().useGravity = false;
		Collider(gunShot, 0.1f);
		gunShot.AddComponent<GunShot>();
		GameObject rocketShot = Prefab("RocketShot");
		rocketShot.AddComponent<Rigidbody>();
		Collider(rocketShot, 0.1f);
		rocketShot.AddComponent<AudioSource>();
		rocketShot.AddComponent<RocketShot>().HitSound = Clip("rocket_hit");
		// The rocket's Smoke child goes into the prefab with it, because EngineHost.Prefab marks
		// the whole tree.
		Object("Smoke", parent: rocketShot.transform).AddComponent<ParticleEmitter>();
		GameObject laserShot = Prefab("LaserShot");
		laserShot.AddComponent<LineRenderer>();
		laserShot.AddComponent<LaserShot>();
		GameObject laserMuzzle = Prefab("LaserShotMuzzle");
		laserMuzzle.AddComponent<ParticleEmitter>();
		GameObject shield = Prefab("ShieldEffect");
		shield.AddComponent<Renderer>();
		shield.AddComponent<Shield>();
		// Keys are field names, so each must match a public field on both controls types exactly.
		// Each value must fit that field's type; for example, MaxSpeed is the float 3f, not an
		// int.
		var fields = new Dictionary<string, object> {
			{ "Reticle", reticle },
			{ "MaxSpeed", 3f },
			{ "GunShot", EngineHost.Prefab(gunShot) },
			{ "RocketShot", EngineHost.Prefab(rocketShot) },
			{ "LaserShot", EngineHost.Prefab(laserShot) },
			{ "LaserShotMuzzle", EngineHost.Prefab(laserMuzzle) },
			{ "ShieldEffect", EngineHost.Prefab(shield) },
			{ "DeadEffect", EngineHost.Prefab(Prefab("DeadEffect")) },
			{ "GUIskin", new GUISkin() },
			{ "HUDTexture", Texture("HUD", 256, 256) },
			{ "HUDHealthTexture", Texture("HUDHealth", 152, 32) },
			{ "HUDShieldTexture", Texture("HUDShield", 152, 32) },
			{ "HUDGunTexture", Texture("HUDGun", 128, 128) },
			{ "HUDRocketTexture", Texture("HUDRocket", 128, 128) },
			{ "HUDLaserTexture", Texture("HUDLaser", 128, 128) },
		};
		// The sound fields take clips named the same as the fields.
		foreach (string clip in new[] { "GunShotSound", "GunShotEndSound", "RocketShotSound", "LaserShotSound", "LaserShotPowerUpSound", "ShieldDamageSound", "HealthDamageSound" })
			fields[clip] = Clip(clip);
		// GetField finds only public instance fields. A key with no such field gives null, and the
		// next call throws out of the scene builder.
		foreach (KeyValuePair<string, object> field in fields)
			controls.GetType().GetField(field.Key).SetValue(controls, field.Value);
	}

	/// <summary>
	/// A pickup prefab whose three amounts say what it gives; for example, GunAmmoDrop gives 100
	/// gun ammo.
	/// </summary>
	static Transform Droppable(string name, int gunAmmo, int rocketAmmo, int repair)
	{
		GameObject go = Prefab(name);
		var drop = go.AddComponent<Droppable>();
		drop.GunAmmo = gunAmmo;
		drop.RocketAmmo = rocketAmmo;
		drop.Repair = repair;
		return EngineHost.Prefab(go);
	}

	/// <summary>
	/// Every enemy is tagged Enemy, has a 1.4 collider and deals 10 damage. drops must hold the
	/// gun, rocket and repair prefabs in that order.
	/// </summary>
	static Transform Enemy(string name, int attackType, float attackRange, Transform attackShot, Transform dead, Transform[] drops)
	{
		GameObject go = Prefab(name, "Enemy");
		go.AddComponent<Animation>();
		Collider(go, 1.4f);
		var enemy = go.AddComponent<Enemy>();
		enemy.AttackType = attackType;
		enemy.AttackDamage = 10;
		enemy.AttackRange = attackRange;
		enemy.AttackShot = attackShot;
		enemy.DeadEnemy = dead;
		enemy.GunAmmoDroppable = drops[0];
		enemy.RocketAmmoDroppable = drops[1];
		enemy.RepairDroppable = drops[2];
		return EngineHost.Prefab(go);
	}

	static void Game()
	{
		Object("Statistics").AddComponent<Statistics>();
		GameObject mech = Mech();
		var controls = mech.AddComponent<PlayerControls>();
		// The object is named TouchController so that Program's stick command can find it by name.
		controls.ctrl = Object("TouchController").AddComponent<TouchController>();
		Arm(controls, Object("Reticle").transform);
		GameObject cameraObject = Object("OverviewCamera", 0, 6, -5);
		// The MainCamera tag is what Camera.main looks for.
		cameraObject.tag = "MainCamera";
		cameraObject.AddComponent<Camera>();
		cameraObject.AddComponent<OverviewCamera>().CameraTarget = mech.transform;

		// Index 0 gives 100 gun ammo, index 1 gives 10 rockets, and index 2 repairs 20. Enemies
		// and crates share these prefabs.
		Transform[] drops = { Droppable("GunAmmoDrop", 100, 0, 0), Droppable("RocketAmmoDrop", 0, 10, 0), Droppable("RepairDrop", 0, 0, 20) };
		GameObject enemyShot = Prefab("EnemyShot");
		enemyShot.AddComponent<Rigidbody>();
		enemyShot.AddComponent<EnemyShot>();
		Object("Trail", parent: enemyShot.transform).AddComponent<ParticleEmitter>();
		// All five enemy types share this shot and this death prefab.
		Transform shot = EngineHost.Prefab(enemyShot);
		GameObject deadEnemy = Prefab("EnemyDead");
		deadEnemy.AddComponent<EnemyDead>();
		Transform dead = EngineHost.Prefab(deadEnemy);

		GameObject spawnerObject = Object("EnemySpawner");
		spawnerObject.AddComponent<AudioSource>();
		var spawner = spawnerObject.AddComponent<EnemySpawner>();
		spawner.Enemy1 = Enemy("Enemy1", 1, 1, shot, dead, drops);
		// A spitter stops where its lobbed shot comes down on the mech.
		spawner.Enemy2 = Enemy("Enemy2", 2, 1.9f, shot, dead, drops);
		spawner.Enemy3 = Enemy("Enemy3", 3, 1, shot, dead, drops);
		spawner.Enemy4 = Enemy("Enemy4", 4, 1, shot, dead, drops);
		spawner.Enemy5 = Enemy("Enemy5", 1, 1, shot, dead, drops);
		// Each of the five types starts at a count of one with an increase of 0.
		spawner.Enemy1CountStart = spawner.Enemy2CountStart = spawner.Enemy3CountStart = spawner.Enemy4CountStart = spawner.Enemy5CountStart = 1;
		spawner.Enemy1CountIncrease = spawner.Enemy2CountIncrease = spawner.Enemy3CountIncrease = spawner.Enemy4CountIncrease = spawner.Enemy5CountIncrease = 0;
		spawner.SpawnDelayStart = 1;
		spawner.LastLevel = 3;
		spawner.NewWaveSound = Clip("new_wave");
		spawner.GUIskin = new GUISkin();
		foreach (float x in new[] { -4f, 4f }) {
			// Two spawn points, at x -4 and 4 and six units along z, marked by the SpawnPoint tag.
			GameObject point = Object("SpawnPoint", x, 0, 6);
			point.tag = "SpawnPoint";
			point.AddComponent<SpawnPoint>();
		}

		// A prefab with no components, left behind by a broken crate.
		Transform crateDead = EngineHost.Prefab(Prefab("CrateDead"));
		// The objective targets the first crate built, the one at (0, 0, 3).
		Transform target = null;
		foreach (Vector3 at in new[] { new Vector3(0, 0, 3), new Vector3(-3, 0, 2), new Vector3(3, 0, 2) }) {
			GameObject crate = Object("Crate", at.x, at.y, at.z);
			crate.tag = "Destructible";
			Collider(crate, 1.4f);
			var destructible = crate.AddComponent<Destructible>();
			destructible.Health = 10;
			destructible.DeadObject = crateDead;
			destructible.GunAmmoDroppable = drops[0];
			destructible.RocketAmmoDroppable = drops[1];
			destructible.RepairDroppable = drops[2];
			// A broken crate always leaves one of the three drops.
			destructible.DropGunAmmoChance = 0.3f;
			destructible.DropRocketAmmoChance = 0.6f;
			destructible.DropRepairChance = 1;
			if (target == null) target = crate.transform;
		}

		GameObject shopObject = Object("UpgradeShop");
		shopObject.AddComponent<AudioSource>();
		var shop = shopObject.AddComponent<UpgradeShop>();
		shop.UpgradeSound = Clip("upgrade");
		shop.ErrorSound = Clip("error");
		shop.ClickSound = Clip("click");
		shop.GUIskin = new GUISkin();
		Object("Radar").AddComponent<Radar>().RadarTexture = Texture("Radar", 128, 128);
		GameObject objectiveObject = Object("Objective");
		objectiveObject.AddComponent<AudioSource>();
		var objective = objectiveObject.AddComponent<Objective>();
		objective.Target = target;
		objective.NewObjectiveSound = Clip("new_objective");
		objective.GUIskin = new GUISkin();
		GameObject lightObject = Object("Light", 0, 8, 0);
		lightObject.AddComponent<Light>();
		lightObject.AddComponent<Flicker>();
		// Scenery objects, each with one script and no fields set.
		Object("Propeller", 6, 2, 6).AddComponent<Propeller>();
		Object("PassBy", -8, 4, -10).AddComponent<EnemyPassBy>();
	}

	/// <summary>
	/// ThirdPerson builds only the mech, the reticle and a camera that follows the mech. It has no
	/// touch sticks, enemies, crates or shop.
	/// </summary>
	static void ThirdPerson()
	{
		Object("Statistics").AddComponent<Statistics>();
		GameObject mech = Mech();
		Arm(mech.AddComponent<ThirdPersonPlayerControls>(), Object("Reticle").transform);
		// Unlike Game's camera, this one is named Main Camera and starts closer, at (0, 3, -4).
		GameObject cameraObject = Object("Main Camera", 0, 3, -4);
		cameraObject.tag = "MainCamera";
		cameraObject.AddComponent<Camera>();
		cameraObject.AddComponent<ThirdPersonCamera>().CameraTarget = mech.transform;
	}

	static void Win()
	{
		// The Win and Lose scenes are each a single object with a skin and sounds.
		GameObject go = Object("Win");
		go.AddComponent<AudioSource>();
		var win = go.AddComponent<Win>();
		win.GUIskin = new GUISkin();
		win.ClickSound = Clip("click");
	}

	static void Lose()
	{
		GameObject go = Object("Lose");
		go.AddComponent<AudioSource>();
		var lose = go.AddComponent<Lose>();
		lose.GUIskin = new GUISkin();
		lose.BreathSound = Clip("breath");
		lose.ClickSound = Clip("click");
	}
}
