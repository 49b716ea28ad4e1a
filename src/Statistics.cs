/*
 * Holds per-session counters that other scripts increase through the internal Current fields,
 * alongside lifetime totals loaded from PlayerPrefs at start. RecordStatistics merges the session
 * into the totals. Best score and wave are kept as maxima, every other value is summed, and all of
 * them are written back. The Current fields are not reset here, so calling it twice adds the same
 * session twice.
 */
using UnityEngine;

public class Statistics : MonoBehaviour
{
	internal int CurrentHighScore;
	internal int CurrentHighestWave;
	internal int CurrentGunShots;
	internal int CurrentRocketShots;
	internal int CurrentLaserShots;
	internal int CurrentEnemiesKilledByGun;
	internal int CurrentEnemiesKilledByRocket;
	internal int CurrentEnemiesKilledByLaser;
	internal int CurrentDistanceWalked;
	internal float CurrentTimePlayed;
	
	private int HighScore;
	private int HighestWave;
	private int GunShots;
	private int RocketShots;
	private int LaserShots;
	private int EnemiesKilledByGun;
	private int EnemiesKilledByRocket;
	private int EnemiesKilledByLaser;
	private int DistanceWalked;
	private float TimePlayed;
	
	// Use this for initialization
	public void Start ()
	{
		// Keys not yet saved read as 0, so on a first run every total starts at zero.
		HighScore = PlayerPrefs.GetInt ("HighScore");
		HighestWave = PlayerPrefs.GetInt ("HighestWave");
		GunShots = PlayerPrefs.GetInt ("GunShots");
		RocketShots = PlayerPrefs.GetInt ("RocketShots");
		LaserShots = PlayerPrefs.GetInt ("LaserShots");
		EnemiesKilledByGun = PlayerPrefs.GetInt ("EnemiesKilledByGun");
		EnemiesKilledByRocket = PlayerPrefs.GetInt ("EnemiesKilledByRocket");
		EnemiesKilledByLaser = PlayerPrefs.GetInt ("EnemiesKilledByLaser");
		DistanceWalked = PlayerPrefs.GetInt ("DistanceWalked");
		TimePlayed = PlayerPrefs.GetInt ("TimePlayed");
	}
	
	public void RecordStatistics ()
	{
		{
			// The saved best only ever rises; a lower session value leaves it unchanged.
			if (CurrentHighScore > HighScore)
			{
				HighScore = CurrentHighScore;
			}
			
			if (CurrentHighestWave > HighestWave)
			{
				HighestWave = CurrentHighestWave;
			}

			GunShots += CurrentGunShots;
			RocketShots += CurrentRocketShots;
			LaserShots += CurrentLaserShots;
			EnemiesKilledByGun += CurrentEnemiesKilledByGun;
			EnemiesKilledByRocket += CurrentEnemiesKilledByRocket;
			EnemiesKilledByLaser += CurrentEnemiesKilledByLaser;
			DistanceWalked += CurrentDistanceWalked;
			TimePlayed += CurrentTimePlayed;
			
	        PlayerPrefs.SetInt("HighScore", HighScore);
			PlayerPrefs.SetInt("HighestWave", HighestWave);
	        PlayerPrefs.SetInt("GunShots", GunShots);
	        PlayerPrefs.SetInt("RocketShots", RocketShots);
	        PlayerPrefs.SetInt("LaserShots", LaserShots);
	        PlayerPrefs.SetInt("EnemiesKilledByGun", EnemiesKilledByGun);
			PlayerPrefs.SetInt("EnemiesKilledByRocket", EnemiesKilledByRocket);
			PlayerPrefs.SetInt("EnemiesKilledByLaser", EnemiesKilledByLaser);
			PlayerPrefs.SetInt("DistanceWalked", DistanceWalked);
			// The float total is saved as an int and so truncated, for example 12.7 becomes 12,
			// and the fraction is lost on the next load.
			PlayerPrefs.SetInt("TimePlayed", (int)TimePlayed);
		}
	}
}
