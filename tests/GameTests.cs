/*
 * Exercises the Game scene, the win and lose scenes it leads to, and the ThirdPerson scene. Each
 * test starts a fresh world with Play.Start, drives it with scripted input through Play.Do, then
 * asserts on positions, object counts, component fields, saved prefs and drawn GUI controls. The
 * helpers find the mech and the statistics object by name on every access, so they return the new
 * objects after a restart. Spawn places an enemy prefab straight ahead of the mech. FramesWhile
 * and KillEnemiesWhile step one frame at a time until a condition clears, and fail the test if it
 * never does.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The Game, win, lose and ThirdPerson scenes.</summary>
public class GameTests
{
	/// <summary>
	/// Looked up on every access rather than cached, so after a mid-test Play.Start this returns
	/// the new scene's mech and not the destroyed one.
	/// </summary>
	static PlayerControls Mech { get { return Play.Find<PlayerControls>("PlayerMech"); } }
	static Statistics Stats { get { return Play.Find<Statistics>("Statistics"); } }

	/// <summary>
	/// Type is 1-based: type 3 picks index 2, which is Enemy3. Any type outside 1 to 5 throws
	/// IndexOutOfRangeException. The enemy stands at x 0, y 0 and the given z with no rotation. The
	/// cast is needed because Instantiate returns a plain Object.
	/// </summary>
	static Enemy Spawn(int type, float z)
	{
		var spawner = Play.Find<EnemySpawner>("EnemySpawner");
		Transform prefab = new[] { spawner.Enemy1, spawner.Enemy2, spawner.Enemy3, spawner.Enemy4, spawner.Enemy5 }[type - 1];
		return ((Transform)Object.Instantiate(prefab, new Vector3(0, 0, z), Quaternion.identity)).GetComponent<Enemy>();
	}

	/// <summary>
	/// Steps single frames while the condition holds, up to most frames, then checks it once more,
	/// so a condition still true at the cap fails the test instead of looping forever. For example,
	/// a condition that is true for three checks runs three frames and passes on the fourth check.
	/// </summary>
	static void FramesWhile(System.Func<bool> condition, int most = 5000)
	{
		for (int i = 0; i < most && condition(); i++) Play.Do("frames 1");
		Assert.False(condition());
	}

	static void KillEnemiesWhile(System.Func<bool> condition)
	{
		// Zeroes the Health of every Enemy-tagged object before each check, so enemies that spawn
		// between frames also die on the next frame.
		FramesWhile(() => {
			foreach (GameObject go in GameObject.FindGameObjectsWithTag("Enemy")) go.GetComponent<Enemy>().Health = 0;
			return condition();
		});
	}

	[Fact]
	public void MechWalksToTheArenaEdgeTurnsAndPauses()
	{
		Play.Start("Game");
		Transform mech = Mech.transform, camera = Play.Find("OverviewCamera").transform;
		// After 200 frames of d, the mech is expected to have stopped at x 6 and to face 180
		// degrees, with the overview camera following it on x.
		Play.Do("hold d", "frames 200");
		Assert.Equal(6, mech.position.x, 3);
		Assert.Equal(180, mech.eulerAngles.y, 0);
		Assert.Equal(6, camera.position.x, 3);
		Assert.True(camera.position.y > 8.5f);
		Assert.True(Stats.CurrentDistanceWalked > 0);
		// Holding a and s together is expected to reach the opposite corner, (-6, 0, -6), within
		// 400 frames.
		Play.Do("release d", "hold a", "hold s", "frames 400", "release a", "release s");
		Assert.Equal(new Vector3(-6, 0, -6), mech.position);

		// Shield is set so the test can show that a pause freezes it along with movement.
		Mech.Shield = 50;
		// Stick input given while paused must not move the mech: the time scale is 0 and z stays
		// at -6.
		Play.Do("press p", "stick 0 0 1", "frames 30");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(-6, mech.position.z, 3);
		Assert.Equal(50, Mech.Shield);
		// Unpausing restores the time scale, and the stick input set during the pause then carries
		// z past -4.
		Play.Do("press p", "frames 120");
		Assert.Equal(1, Time.timeScale);
		Assert.True(mech.position.z > -4);
	}

	[Fact]
	public void ReticleFollowsTheMouseAndEachWeaponFiresAndCounts()
	{
		Play.Start("Game");
		// With the mouse at 400,240, the reticle is expected at the world origin and the upper
		// body at 90 degrees.
		Play.Do("mouse 400 240", "stick 1 1 0", "frames 1");
		Assert.True(Vector3.Distance(Play.Find("Reticle").transform.position, Vector3.zero) < 0.01f);
		Assert.Equal(90, Play.Find("UpperBody").transform.eulerAngles.y, 1);

		// Thirteen frames of gun fire give two shots. Each shot takes one round (100 to 98) and
		// adds one to the gun-shot statistic.
		Play.Do("stick 1 0 1", "hold mouse 0", "frames 13", "release mouse 0");
		Assert.Equal(2, Play.Count("GunShot(Clone)"));
		Assert.Equal(98, Mech.GunAmmo);
		Assert.Equal(2, Stats.CurrentGunShots);
		Assert.True(Play.Find("GunShot(Clone)").GetComponent<Rigidbody>().velocity.z > 1);

		// Key 2 selects rockets, and one frame of fire spends one of 20 rockets.
		Play.Do("press 2", "hold mouse 0", "frames 1", "release mouse 0");
		Assert.Equal(1, Play.Count("RocketShot(Clone)"));
		Assert.Equal(19, Mech.RocketAmmo);
		Assert.Equal(1, Stats.CurrentRocketShots);

		// Scrolling up from weapon 2 selects weapon 3. Holding fire starts a charge, which plays
		// the power-up sound.
		Play.Do("scroll 1", "hold mouse 0", "frames 1");
		Assert.Equal(Mech.LaserShotPowerUpSound, Mech.audio.lastPlayed);
		// The test plays GunShotEndSound itself. If that sound is still the last one played 89
		// frames later, nothing else played during the charge.
		Mech.audio.PlayOneShot(Mech.GunShotEndSound);
		Play.Do("frames 89");
		Assert.Equal(Mech.GunShotEndSound, Mech.audio.lastPlayed);
		// Releasing after 90 frames of charge fires a laser with damage 5.5 and width 0.105, and
		// the laser-shot statistic reads 5.
		Play.Do("release mouse 0", "frames 1");
		Assert.Equal(3, Mech.CurrentWeapon);
		var laser = Play.Find<LaserShot>("LaserShot(Clone)");
		Assert.Equal(5.5f, laser.Damage, 1);
		Assert.Equal(0.105f, Play.Find<LineRenderer>("LaserShot(Clone)").startWidth, 2);
		Assert.Equal(5, Stats.CurrentLaserShots);

		// Weapon selection wraps both ways: scrolling up from 3 gives 1, and scrolling down from 1
		// gives 3. Number keys select a weapon directly.
		Play.Do("scroll 1");
		Assert.Equal(1, Mech.CurrentWeapon);
		Play.Do("scroll -1");
		Assert.Equal(3, Mech.CurrentWeapon);
		Play.Do("press 1");
		Assert.Equal(1, Mech.CurrentWeapon);
	}

	[Fact]
	public void NoAmmoFiresNothingAndALongerChargeHitsHarder()
	{
		Play.Start("Game");
		// With both ammo counts at zero, holding fire through a switch from gun to rockets must
		// spawn no shot of either kind.
		Mech.GunAmmo = 0;
		Mech.RocketAmmo = 0;
		Play.Do("hold mouse 0", "frames 30", "press 2", "frames 30", "release mouse 0", "frames 1");
		Assert.Equal(0, Play.Count("GunShot(Clone)") + Play.Count("RocketShot(Clone)"));

		// A 300-frame charge is expected to hit the cap, so the laser's damage equals
		// LaserShotMaxDamage.
		Play.Do("press 3", "hold mouse 0", "frames 300", "release mouse 0", "frames 1");
		Assert.Equal(Mech.LaserShotMaxDamage, Play.Find<LaserShot>("LaserShot(Clone)").Damage, 3);
	}

	[Fact]
	public void ShotsBreakTheCrateAndKillEnemiesForScore()
	{
		Play.Start("Game");
		// The enemy is put straight in the line of fire. Assert.False on it passes once the engine
		// has destroyed it.
		Enemy enemy = Spawn(1, 2.2f);
		Play.Do("stick 1 0 1", "hold mouse 0", "frames 300", "release mouse 0");
		Assert.False(enemy);
		Assert.True(Stats.CurrentEnemiesKilledByGun >= 1);
		// Besides the kill, the gunfire breaks one of the three crates. That leaves one crate
		// wreck, two crates and one drop.
		Assert.Equal(1, Play.Count("EnemyDead(Clone)"));
		Assert.Equal(1, Play.Count("CrateDead(Clone)"));
		Assert.Equal(2, Play.Count("Crate"));
		Assert.Equal(1, EngineHost.ActiveObjects.Count(go => go.name.EndsWith("Drop(Clone)")));
		Assert.Equal(1100, Mech.HighScore);
		Assert.Equal(1100, Stats.CurrentHighScore);
		Assert.True(Play.Drawn("Box", "1100"));

		// Waits 200 frames, then gives a new enemy 100 health, so a 90-frame laser charge can be
		// measured: it is expected to leave 95.
		Play.Do("frames 200");
		enemy = Spawn(1, 2);
		enemy.Health = 100;
		Play.Do("press 3", "hold mouse 0", "frames 90", "release mouse 0", "frames 40");
		Assert.Equal(95, enemy.Health);

		// Restarts so the rocket kill is measured alone: 15 frames of stick input first, then one
		// rocket, and at most 100 frames for the enemy to die.
		Play.Start("Game");
		enemy = Spawn(1, 2.2f);
		Play.Do("stick 1 0 1", "frames 15", "press 2", "hold mouse 0", "frames 1", "release mouse 0");
		FramesWhile(() => enemy, 100);
		Assert.Equal(1, Stats.CurrentEnemiesKilledByRocket);
		Assert.Equal("rocket_hit", Play.Find<AudioSource>("One shot audio").lastPlayed.name);

		// With the Statistics object inactive, a crate at zero health must still leave its wreck
		// within three frames.
		Play.Start("Game");
		Play.Find("Statistics").SetActive(false);
		Play.Find<Destructible>("Crate").Health = 0;
		Play.Do("frames 3");
		Assert.Equal(1, Play.Count("CrateDead(Clone)"));
	}

	[Fact]
	public void EnemiesBiteSpitAndBurst()
	{
		Play.Start("Game");
		var camera = Play.Find<OverviewCamera>("OverviewCamera");
		// After 70 frames the biter is expected to have dealt 10 damage, shaken the camera and
		// stopped one unit from the mech on z.
		Enemy biter = Spawn(1, 1.5f);
		Play.Do("frames 70");
		Assert.Equal(90, Mech.Health);
		Assert.True(camera.CameraShake > 0);
		Assert.Equal(0, Mech.transform.position.z - biter.transform.position.z + 1, 1);
		// Removed so it cannot keep biting during the next checks.
		Object.Destroy(biter.gameObject);

		// A type 2 enemy's hit takes the shield from 100 to 90 and leaves health at 90, so the
		// shield takes the whole hit.
		Spawn(2, 1.85f);
		FramesWhile(() => Mech.Shield > 95, 200);
		Assert.Equal(90, Mech.Shield, 0);
		Assert.Equal(90, Mech.Health);
		// The shield effect must be gone within 100 frames.
		GameObject effect = Play.Find("ShieldEffect(Clone)");
		Play.Do("frames 100");
		Assert.False(effect);

		// With only 4 shield left, health drops from 90 to 84. That is the 6 points of a 10-point
		// hit the shield could not cover.
		Mech.Shield = 4;
		FramesWhile(() => Mech.Shield > 0, 200);
		Assert.Equal(84, Mech.Health);
	}

	[Fact]
	public void ASuiciderBurstsIntoShrapnel()
	{
		Play.Start("Game");
		// A type 3 enemy at 0.9 is expected to destroy itself within 200 frames, leave 12 enemy
		// shots and add 100 to the score.
		Enemy suicider = Spawn(3, 0.9f);
		FramesWhile(() => suicider, 200);
		Assert.Equal(12, Play.Count("EnemyShot(Clone)"));
		Assert.Equal(100, Mech.HighScore);
	}

	[Fact]
	public void WavesSpawnOneByOneAndRestWhenCleared()
	{
		Play.Start("Game");
		var spawner = Play.Find<EnemySpawner>("EnemySpawner");
		// The wave banner is drawn on the first frame, and level 1 begins after 180 more.
		Play.Do("frames 1");
		Assert.True(Play.Drawn("Box[Wave]", "P R E P A R E  F O R   W A V E  1"));
		Play.Do("frames 180");
		Assert.Equal(1, spawner.CurrentLevel);
		// Enemies enter one at a time, 61 or 62 frames apart. The first one appears beyond z 5.5,
		// away from the mech.
		Play.Do("frames 62");
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
		Assert.Single(enemies);
		Assert.True(enemies[0].transform.position.z > 5.5f);
		Play.Do("frames 61");
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Enemy").Length);

		// Five kills end wave 1 with a score of 500.
		KillEnemiesWhile(() => Stats.CurrentHighestWave < 1);
		Assert.Equal(500, Stats.CurrentHighScore);
		Play.Do("frames 30");
		// Thirty frames after the wave is cleared, a taller wave box is drawn and the level is
		// still 1. Level 2 starts 151 frames later.
		Assert.Contains(EngineHost.Controls, c => c.kind == "Box[Wave]" && c.rect.height > 30);
		Assert.Equal(1, spawner.CurrentLevel);
		Play.Do("frames 151");
		Assert.Equal(2, spawner.CurrentLevel);
	}

	[Fact]
	public void ClearingTheLastWaveWins()
	{
		Play.Start("Game");
		// Kills every enemy until the scene changes. The run must end on win and not on lose.
		KillEnemiesWhile(() => EngineHost.SceneName == "Game");
		Assert.Equal("win", EngineHost.SceneName);
		// Three waves of five enemies: 15 kills in all.
		Assert.Equal(1500, PlayerPrefs.GetInt("HighScore"));
		// The highest wave is saved to prefs as 3.
		Assert.Equal(3, PlayerPrefs.GetInt("HighestWave"));
		Play.Do("frames 1");
		Assert.True(Play.Drawn("Box", "SCORE: 1500"));
		// Clicking at 400,250 on the win screen goes back to Start.
		Play.Do("click 400 250", "frames 1");
		Assert.Equal("Start", EngineHost.SceneName);
	}

	[Fact]
	public void StandingStillTheMechSmokesBreaksApartAndLoses()
	{
		Play.Start("Game");
		PlayerControls mech = Mech;
		// The five smoke emitters are collected while the mech exists, so they can be read as its
		// health falls.
		ParticleEmitter[] smoke = Enumerable.Range(1, 5).Select(i => Play.Find<ParticleEmitter>("Burn" + i)).ToArray();
		// With no input, enemies wear the mech down. One frame after health reaches 40 or below,
		// the first two emitters run and the fifth does not.
		FramesWhile(() => mech.Health > 40);
		Play.Do("frames 1");
		Assert.True(smoke[0].emit && smoke[1].emit && !smoke[4].emit);
		// The gun is taken before the mech dies. Afterwards it must have no parent and have a
		// Rigidbody, so it falls away on its own.
		Transform gun = Play.Find("LeftGun").transform;
		FramesWhile(() => mech);
		Assert.Null(gun.parent);
		Assert.NotNull(gun.GetComponent<Rigidbody>());
		Assert.Equal(1, Play.Count("DeadEffect(Clone)"));
		Assert.True(PlayerPrefs.GetInt("TimePlayed") > 5);

		// The lose scene loads after 178 to 180 frames, not before.
		Play.Do("frames 178");
		Assert.Equal("Game", EngineHost.SceneName);
		Play.Do("frames 2");
		Assert.Equal("lose", EngineHost.SceneName);
		// The Lose audio's volume is expected to fall below 0.9 over 600 frames. A click at
		// 400,330 then returns to Start.
		var breath = Play.Find<AudioSource>("Lose");
		Play.Do("frames 600");
		Assert.True(breath.volume < 0.9f);
		Play.Do("click 400 330", "frames 1");
		Assert.Equal("Start", EngineHost.SceneName);
	}

	[Fact]
	public void DropsAreDrawnInAndRepairOnlyToFullHealth()
	{
		Play.Start("Game");
		Destructible crate = Play.Find<Destructible>("Crate");
		Play.Do("frames 1");
		// Health is set 5 below full so the test can show that a repair stops at 100.
		Mech.Health = 95;
		// The repair drop lands 0.8 to the side and the gun ammo next to the mech. The rocket ammo
		// lands far off at (3, 0, -3), where it is not collected.
		var repair = (Transform)Object.Instantiate(crate.RepairDroppable, new Vector3(0.8f, 0, 0), Quaternion.identity);
		Object.Instantiate(crate.GunAmmoDroppable, new Vector3(0, 0, -0.2f), Quaternion.identity);
		var stray = (Transform)Object.Instantiate(crate.RocketAmmoDroppable, new Vector3(3, 0, -3), Quaternion.identity);
		Play.Do("frames 2");
		// After two frames the repair drop has moved toward the mech. After ten more it is
		// collected.
		Assert.True(repair.position.x < 0.8f);
		Play.Do("frames 10");
		Assert.False(repair);
		Assert.Equal(100, Mech.Health);
		Assert.Equal(200, Mech.GunAmmo);
		// Rockets stay at 20 because the far-off rocket drop is never collected.
		Assert.Equal(20, Mech.RocketAmmo);
		// The uncollected drop sinks below ground within 700 frames and is gone 30 frames later.
		Play.Do("frames 700");
		Assert.True(stray.position.y < 0);
		Play.Do("frames 30");
		Assert.False(stray);
	}

	[Fact]
	public void TheShopSellsUpgradesForScoreUntilMax()
	{
		Play.Start("Game");
		var shop = Play.Find<UpgradeShop>("UpgradeShop");
		// A cap of one level means a single purchase maxes out health.
		shop.MaxHealthIncreaseLevels = 1;
		Mech.HighScore = 3000;
		Play.Do("frames 1");
		Assert.True(Play.Drawn("Button", "Upgrade Now"));
		// Clicking the button at 300,30 opens the shop and pauses the game.
		Play.Do("click 300 30");
		Assert.Equal(0, Time.timeScale);

		// Buying health costs 1000 (3000 to 2000). It raises both the maximum and the current
		// health to 110. The statistics score starts from 0, so it goes to -1000.
		Play.Do("click 280 110");
		Assert.Equal(110, Mech.MaxHealth);
		Assert.Equal(110, Mech.Health);
		Assert.Equal(2000, Mech.HighScore);
		Assert.Equal(-1000, Stats.CurrentHighScore);
		Play.Do("frames 1");
		Assert.True(Play.Drawn("Box", "MAX"));
		Assert.True(Play.Drawn("Box", "110"));
		Assert.False(Play.Drawn("Button", "Upgrade Now"));

		// Buying a maxed upgrade again changes nothing and plays the error sound.
		Play.Do("click 280 110");
		Assert.Equal(110, Mech.MaxHealth);
		Assert.Equal("error", shop.audio.lastPlayed.name);
		// The gun damage upgrade spends the remaining 2000. After that the shield upgrade is
		// refused and MaxShield stays at 100.
		Play.Do("click 280 260");
		Assert.Equal(2, Mech.GunShotDamage);
		Assert.Equal(0, Mech.HighScore);
		Play.Do("click 280 160");
		Assert.Equal(100, Mech.MaxShield);
		Assert.Equal("error", shop.audio.lastPlayed.name);

		// Clicking at 400,400 closes the shop and resumes the game.
		Play.Do("click 400 400");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Mech.AreWePaused);
	}

	[Fact]
	public void StatisticsAddUpOverGames()
	{
		Play.Start("Game");
		// Saved totals are seeded so the test can show that new counts are added and that a lower
		// score does not replace the saved 5000.
		PlayerPrefs.SetInt("GunShots", 10);
		PlayerPrefs.SetInt("HighScore", 5000);
		// Thirty frames of fire add 4 gun shots to the seeded 10, giving 14.
		Play.Do("frames 1", "hold mouse 0", "frames 30", "release mouse 0");
		Mech.HighScore = Stats.CurrentHighScore = 700;
		// Killing the mech makes the game write its totals to prefs within two frames.
		Mech.Health = 0;
		Play.Do("frames 2");
		string prefs = Path.GetTempFileName();
		EngineHost.SavePrefs(prefs);
		string[] saved = File.ReadAllLines(prefs);
		File.Delete(prefs);
		Assert.Contains("GunShots=14", saved);
		Assert.Contains("HighScore=5000", saved);
		Assert.Contains("TimePlayed=0", saved);
	}

	[Fact]
	public void TheHudSlidesInAndShowsBarsAmmoScoreRadarAndObjective()
	{
		Play.Start("Game");
		Play.Do("frames 1");
		// The HUD starts off to the right at x 774.4 and slides to 544 by frame 71. By then the
		// objective label has appeared.
		Assert.Equal(774.4f, EngineHost.Controls.First(c => c.text == "HUD").rect.x, 1);
		Assert.False(Play.Drawn("Label", "New Side Objective Received!"));
		Mech.Health = 50;
		Mech.HighScore = 100;
		Play.Do("frames 70");
		Assert.Equal(544, EngineHost.Controls.First(c => c.text == "HUD").rect.x, 0);
		Assert.Equal(76, EngineHost.Controls.First(c => c.kind == "Box[Health]").rect.width, 3);
		Assert.True(Play.Drawn("Box[Ammo]", "100"));
		Assert.True(Play.Drawn("Box", "100"));
		Assert.True(Play.Drawn("DrawTexture", "Radar"));
		Assert.True(Play.Drawn("Label", "New Side Objective Received!"));
		// 120 frames later, the objective message has been replaced by the objective itself.
		Play.Do("frames 120");
		Assert.True(Play.Drawn("Label", "Destroy all enemy spawn points!"));
	}

	[Fact]
	public void TheLightFlickersThePropellerSpinsAndThePassByComesBack()
	{
		Play.Start("Game");
		Light light = Play.Find<Light>("Light");
		Transform passBy = Play.Find("PassBy").transform;
		bool flickered = false;
		// Samples 60 frames, because the light only has to go off at least once.
		for (int i = 0; i < 60; i++) {
			Play.Do("frames 1");
			flickered |= !light.enabled;
		}
		Assert.True(flickered);
		Assert.Equal(315, Play.Find("Propeller").transform.eulerAngles.y, 0);
		// The passing object starts at z -7, and its z is below 15 again 440 frames later.
		Assert.Equal(-7, passBy.position.z, 3);
		Play.Do("frames 440");
		Assert.True(passBy.position.z < 15);
	}

	[Fact]
	public void TheThirdPersonMechWalksTheWayOfTheKeysAimsAtTheReticleAndFires()
	{
		Play.Start("ThirdPerson");
		var mech = Play.Find<ThirdPersonPlayerControls>("PlayerMech");
		Transform camera = Play.Find("Main Camera").transform;
		// Key d moves the mech along +x with z unchanged. The camera keeps a fixed offset of -4 on
		// z and sits at height 3.
		Play.Do("hold d", "frames 60", "release d");
		Assert.True(mech.transform.position.x > 2);
		Assert.Equal(0, mech.transform.position.z, 2);
		Assert.Equal(180, mech.transform.eulerAngles.y, 0);
		Assert.Equal(new Vector3(0, 0, -4), camera.position - new Vector3(mech.transform.position.x, 3, mech.transform.position.z));

		Play.Do("mouse 700 240", "hold mouse 0", "frames 13");
		Vector3 reticle = Play.Find("Reticle").transform.position - mech.transform.position;
		// The upper body's yaw is expected to equal atan2(x, z) of the offset from mech to
		// reticle, in degrees, so 0 faces +z.
		Assert.Equal(Mathf.Atan2(reticle.x, reticle.z) * Mathf.Rad2Deg, Play.Find("UpperBody").transform.eulerAngles.y, 0);
		Assert.Equal(2, Play.Count("GunShot(Clone)"));
		// Chains a rocket shot with a 70-frame laser charge. The laser HUD texture must then be
		// drawn.
		Play.Do("release mouse 0", "press 2", "hold mouse 0", "frames 1", "release mouse 0", "press 3", "hold mouse 0", "frames 70", "release mouse 0", "frames 1");
		Assert.Equal(1, Play.Count("RocketShot(Clone)"));
		Assert.Equal(1, Play.Count("LaserShot(Clone)"));
		Assert.True(Play.Drawn("DrawTexture", "HUDLaser"));
	}
}
