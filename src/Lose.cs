/*
 * Runs the defeat screen. It plays a breathing sound whose interval lengthens and whose volume
 * fades. It offers one button that reloads the start scene.
 */
using UnityEngine;

public class Lose : MonoBehaviour {
	
	public GUISkin GUIskin;
	public AudioClip BreathSound;
	public AudioClip ClickSound;
	private float TimeSinceLastBreath;
	private float BreathDelay = 2.4f;
	// Use this for initialization
	public void Start () {
		// Bumps a shared counter on gamelogic_engine once per defeat screen.
		gamelogic_engine.show_fulladscounter ++;
			audio.PlayOneShot(BreathSound);
	}
	
	// Update is called once per frame
	public void Update () {
		TimeSinceLastBreath += Time.deltaTime;
		
		if (TimeSinceLastBreath > BreathDelay)
		{
			TimeSinceLastBreath = 0;
			audio.PlayOneShot(BreathSound);
			if (audio.volume > 0)
				audio.volume -= 0.05f;
			// Each breath waits 0.3 s longer: 2.4, 2.7, 3.0 s and so on.
			BreathDelay += 0.3f;
		}
		// From 1.0 this starts after six breaths (1.0 − 6×0.05 = 0.7). From then on it subtracts
		// 0.02 every frame as well.
		if(audio.volume <= 0.7f) 
			{
				audio.volume -= 0.02f;
			}
	}
	
	public void OnGUI()
	{
		GUI.skin = GUIskin;
		if (GUI.Button(new Rect(Screen.width*0.5f-200, Screen.height*0.7f-80, 400, 100),"D O N ' T  G I V E  U P\n C O N T I N U E  T H E  F I G H T !"))
		{
			audio.PlayOneShot(ClickSound);			                                       
			Application.LoadLevel("start");
		}
	}
}
