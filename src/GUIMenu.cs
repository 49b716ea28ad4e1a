/*
 * Menu scene start-up: loads saved statistics from PlayerPrefs (missing keys read as 0), places
 * the title texture just above the screen and the menu texture just below it, both centred
 * horizontally, and starts time at 12 times normal speed. Each OnGUI call applies the skin and
 * lowers Time.timeScale by 0.1 until it is at most 5, then snaps it to 1.
 */
using UnityEngine;

public class GUIMenu : MonoBehaviour {
	
	//Other variables
	private float MENUPosX;
	private float MENUPosY;
	private float TitlePosX;
	private float TitlePosY;
	
	private bool ShowControls;
	private bool ShowStats;
	
	// GUI Settings
	public GUISkin GUIskin;
	
	public Texture2D TitleTexture;
	public Texture2D MENUTexture;
	public Texture2D StartTexture;
	public Texture2D ControlsTexture;
	public Texture2D StatsTexture;
	public Texture2D MoreTexture;
	
	public AudioClip ClickSound;
	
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
	public void Start () {
		
		HighScore = PlayerPrefs.GetInt("HighScore");
		HighestWave = PlayerPrefs.GetInt("HighestWave");
		GunShots = PlayerPrefs.GetInt("GunShots");
		RocketShots = PlayerPrefs.GetInt("RocketShots");
		LaserShots = PlayerPrefs.GetInt("LaserShots");
		EnemiesKilledByGun = PlayerPrefs.GetInt("EnemiesKilledByGun");
		EnemiesKilledByRocket = PlayerPrefs.GetInt("EnemiesKilledByRocket");
		EnemiesKilledByLaser = PlayerPrefs.GetInt("EnemiesKilledByLaser");
		DistanceWalked = PlayerPrefs.GetInt("DistanceWalked");
		// TimePlayed is stored as an int and widened to float here.
		TimePlayed = PlayerPrefs.GetInt("TimePlayed");
		
		
		if (TitleTexture) {
			TitlePosX = Screen.width * 0.5f - TitleTexture.width * 0.5f;
			TitlePosY = -TitleTexture.height;
			}
		if (MENUTexture) {
			MENUPosX = Screen.width * 0.5f - MENUTexture.width * 0.5f;
			MENUPosY = Screen.height;
		}
		// From 12, about 70 OnGUI calls bring the scale down to 5 before the snap to 1.
		Time.timeScale = 12;
	
	}
	
	public void OnGUI () {
		
		GUI.skin = GUIskin;

		if (Time.timeScale > 5){
			Time.timeScale -= 0.1f;
		}
		else if (Time.timeScale != 1) Time.timeScale = 1;

	}
}
