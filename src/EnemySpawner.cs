/*
 * Runs the waves: after each LevelDelay rest Update starts a wave, spawning one enemy from
 * SpawnOrder every SpawnDelay at a random SpawnPoint-tagged object, and when the queue is empty
 * and no Enemy-tagged object remains the next rest begins. LevelSetup fills and shuffles
 * SpawnOrder for CurrentLevel, OnGUI animates the banners from the rest timer, and the scene
 * changes to win after LastLevel waves or to lose three seconds after player health reaches zero.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class EnemySpawner : MonoBehaviour {
	
	public int CurrentLevel = 1;
	public int LastLevel = 10;
	
	public int Enemy1CountStart = 20;
	public int Enemy1CountIncrease = 5;
	
	public int Enemy2CountStart = 20;
	public int Enemy2CountIncrease = 5;
	
	public int Enemy3CountStart = 20;
	public int Enemy3CountIncrease = 5;
	
	public int Enemy4CountStart = 20;
	public int Enemy4CountIncrease = 5;
	
	public int Enemy5CountStart = 20;
	public int Enemy5CountIncrease = 5;
	
	public float SpawnDelayStart = 5;
	public float SpawnDelayDecrease = 0.2f;
	public float LevelDelay = 3;
	
	private float TimeSinceLevelDelay;
	
	private int Enemy1Count;
	private int Enemy2Count;
	private int Enemy3Count;
	private int Enemy4Count;
	private int Enemy5Count;
	
	private float SpawnDelay;
	private float TimeSinceLastSpawn;
		
	public Transform Enemy1;
	public Transform Enemy2;
	public Transform Enemy3;
	public Transform Enemy4;
	public Transform Enemy5;
	
	public AudioClip NewWaveSound;
	
	private GameObject RandomSpawnPoint;
	private System.Collections.ArrayList SpawnPoints = new System.Collections.ArrayList();
	private System.Collections.ArrayList SpawnOrder = new System.Collections.ArrayList();
	
	private bool EnemiesSpawning;
	private bool Firstlevel = true;
	private bool StartNewLevel;
	
	// GUI Settings
	public GUISkin GUIskin;
	
	private float GUIbar1Height;
	private float GUIbar2Height;
	
	// To end the game
	private GameObject Player;
	private PlayerControls Controls;
	private Statistics Stats;
	
	public void Start () {
		
		Player = GameObject.Find("PlayerMech");
		Stats = GameObject.Find("Statistics").GetComponent<Statistics>();
		 
		if (Player) {
			Controls = Player.GetComponent<PlayerControls>();
		}
		
		//Call LevelSetup function to initialize wave parameters
    	LevelSetup();
    }
	
	public void Update () {

		TimeSinceLevelDelay += Time.deltaTime;
		
		// StartNewLevel holds this shut for the whole wave. CurrentLevel is tested before it
		// rises, so with defaults 1 and 10 waves 1 to 10 run and win loads after wave 10 ends.
		if (TimeSinceLevelDelay > LevelDelay && !StartNewLevel) {
			
			
			if (CurrentLevel < LastLevel) {
				
				StartNewLevel = true;
				
				//Increment levels, call LevelSetup to recalculate enemy stuffs; the first wave
				//spawns the level that Start set up
				if (Firstlevel) Firstlevel = false;
				else {
		            CurrentLevel++;
		            LevelSetup();
				}
	
	            
	
	            //Modify bools so enemies will spawn
	            EnemiesSpawning = true;
				audio.PlayOneShot(NewWaveSound);
				
			} else {
				
				Stats.RecordStatistics();
				Application.LoadLevel("win");
				
			}
        }
		
		
		//If EnemiesSpawning true, spawn enemies
		if (EnemiesSpawning) {

			//Increment TimeSinceLastSpawn by deltaTime, enemies will
			//be able to spawn when enough time has passed
			TimeSinceLastSpawn += Time.deltaTime;

			//when enough time elapsed since last spawn
			if (TimeSinceLastSpawn > SpawnDelay) {

				//if enemies not done spawning
				if (SpawnOrder.Count > 0) {

					//Reset timer
					TimeSinceLastSpawn = 0;
					
					// Spawn enemy logic
					SpawnPoints.AddRange(GameObject.FindGameObjectsWithTag("SpawnPoint"));
					// Rounding random*(Count-1) yields 0 to Count-1, the two end indexes half as
					// likely as the rest.
					RandomSpawnPoint = (GameObject)SpawnPoints[(int) Mathf.Round(UnityEngine.Random.value * (SpawnPoints.Count - 1))];
					Instantiate(SpawnOrder[0] as Transform, RandomSpawnPoint.transform.position, Quaternion.identity);
					SpawnOrder.RemoveAt(0);
			
				} else if (UnityEngine.GameObject.FindGameObjectsWithTag("Enemy").Length == 0) {

					// Reset timer, since we'll need rest
					TimeSinceLevelDelay = 0;
					
					// Clearing both flags lets the rest timer start the next wave.
					EnemiesSpawning = false;
					StartNewLevel = false;
					
					// update highest wave
					Stats.CurrentHighestWave = CurrentLevel;
					
				}
			}
		}
		
		// When player dies - show lose screen
		if (Player && Controls.Health <= 0){
			Stats.RecordStatistics();
			StartCoroutine(LoseGame());
		}
		

	}

	private void LevelSetup () {
		
		//Recalculate everything that changes with the level
		Enemy1Count = Enemy1CountStart + Enemy1CountIncrease * (CurrentLevel - 1);
		Enemy2Count = Enemy2CountStart + Enemy2CountIncrease * (CurrentLevel - 1);
		Enemy3Count = Enemy3CountStart + Enemy3CountIncrease * (CurrentLevel - 1);
		Enemy4Count = Enemy4CountStart + Enemy4CountIncrease * (CurrentLevel - 1);
		Enemy5Count = Enemy5CountStart + Enemy5CountIncrease * (CurrentLevel - 1);
		// At level 3 with defaults each type gets 20 + 5*2 = 30, 150 in all, and SpawnDelay is 5 -
		// 0.2*2 = 4.6 seconds.
		SpawnDelay = SpawnDelayStart - SpawnDelayDecrease*(CurrentLevel - 1); // Recalculate variables
		
		//Build the enemy spawning order
		List<Transform> enemies = new List<Transform>(new Transform[] { Enemy1, Enemy2, Enemy3, Enemy4, Enemy5 });
		List<int> enemyCounts = new List<int>(new int[] { Enemy1Count, Enemy2Count, Enemy3Count, Enemy4Count, Enemy5Count });

		// SpawnOrder is added to, never cleared; it is empty here because a wave ends only after
		// the queue is used up.
		for (int i = 0; i < enemyCounts.Count; i++) {

			while (enemyCounts[i] > 0) {

				//Insert at the front
				SpawnOrder.Insert(0, enemies[i]);
				enemyCounts[i] = enemyCounts[i] - 1;
				
			}
		}

		// Shuffle
		for (int i = SpawnOrder.Count - 1; i > 0; i--){
			
			// Swaps slot i with a slot from 0 to i-1, as integer Random.Range excludes its upper
			// bound.
			int r = UnityEngine.Random.Range(0,i);
			Transform tmp = (Transform)SpawnOrder[i];
			SpawnOrder[i] = SpawnOrder[r];
			SpawnOrder[r] = tmp;
		}
	}
	
	
	// Lose the game
	public IEnumerator LoseGame () {
		
		yield return StartCoroutine(WaitAndDelay(3));
		Application.LoadLevel("lose");
	}
	
	public IEnumerator WaitAndDelay (float waitTime) {
	
        yield return new WaitForSeconds(waitTime);
    }
	
	public void OnGUI () {
		
		GUI.skin = GUIskin;
		
		GUI.Box( new Rect(0,Screen.height*0.8f,Screen.width,GUIbar1Height), "E N E M I E S   A N N I H I L A T E D !", "Wave");
		// Once waves are under way CurrentLevel names the wave just played, so the banner adds
		// one.
		GUI.Box( new Rect(0,Screen.height*0.8f,Screen.width,GUIbar2Height), "P R E P A R E  F O R   W A V E  " + (Firstlevel ? CurrentLevel : CurrentLevel+1), "Wave");
		
		if (!Firstlevel) {
			// Bar heights start at zero. Bar 1 eases 5% toward 64 pixels per GUI call during the
			// first 20% of the rest and shrinks 20% per call from 30% to 50%; with LevelDelay 3
			// that is 0 to 0.6 s and 0.9 to 1.5 s.
			if (TimeSinceLevelDelay < LevelDelay * 0.2f) {
				GUIbar1Height -=(GUIbar1Height - 64) * 0.05f;
			} else if (TimeSinceLevelDelay >= LevelDelay * 0.3f && TimeSinceLevelDelay < LevelDelay * 0.5f) {
				GUIbar1Height -=GUIbar1Height*0.2f;
			}
		}
		
		if (CurrentLevel < LastLevel) {
			// Bar 2 grows from 50% to 70% and shrinks from 80% to 100% of the rest, and is skipped
			// when no wave follows.
			if (TimeSinceLevelDelay >= LevelDelay * 0.5f && TimeSinceLevelDelay < LevelDelay * 0.7f) {
				GUIbar2Height -=(GUIbar2Height - 64) * 0.05f;
			} else if (TimeSinceLevelDelay >= LevelDelay * 0.8f && TimeSinceLevelDelay < LevelDelay * 1) {
				GUIbar2Height -=GUIbar2Height*0.2f;
			}
		}
		
	}

}
