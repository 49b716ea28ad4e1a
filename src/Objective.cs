/*
 * Shows a side objective on screen. Update counts the seconds since creation. OnGUI shows a notice
 * with a sound from 1 to 3 seconds, then the briefing. Nothing is drawn unless Target is set.
 */
using UnityEngine;
using System.Collections;

public class Objective : MonoBehaviour {
	
	public Transform Target;
	public string Briefing = "Destroy all enemy spawn points!";
	public int ObjectiveType = 1;
	public int WinAction = 1;
	public int LoseAction = 1;
	
	public Transform ObjectToDestroy;
	private ArrayList ObjectsToDestroyArray = new ArrayList();
	
	public Transform ObjectToDefend;
	
	public Vector3 AreaToReach;
	public float AreaToReachRange;
	
	public AudioClip NewObjectiveSound;
	public AudioClip WinObjectiveSound;
	public AudioClip LoseObjectiveSound;
	
	public GUISkin GUIskin;
	
	private float TimeSinceCreated;
	/// <summary>
	/// Flag (0 or 1) that keeps NewObjectiveSound to a single play across repeated OnGUI calls.
	/// </summary>
	private int SoundPlayed;
	
	
	public int PrizeMoney = 10000;
	
	
	public void Update () {
		
		TimeSinceCreated += Time.deltaTime;
	}
	
	
	public void OnGUI()
	{
		if(Target)
		{
			GUI.skin = GUIskin;
			
			// Both bounds are strict, so at exactly 3 seconds neither label is drawn.
			if (TimeSinceCreated > 1 && TimeSinceCreated < 3)
			{
				// The 400-wide box is placed so that its centre sits at 45% of the screen width.
				GUI.Label(new Rect(Screen.width*0.45f-200, 10, 400, 50),"New Side Objective Received!");
				if (NewObjectiveSound && SoundPlayed == 0)
				{
					audio.PlayOneShot(NewObjectiveSound);
					SoundPlayed = 1;
				}
			}
			else if (TimeSinceCreated > 3)
			{
				GUI.Label(new Rect(Screen.width*0.45f-200, 10, 400, 50),Briefing);
			}
		}
	}
}
