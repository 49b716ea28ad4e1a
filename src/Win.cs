/*
 * Draws a victory screen showing the saved HighScore preference, with a button that plays a click
 * and loads the scene named "start".
 */
using UnityEngine;

public class Win : MonoBehaviour
{
	public GUISkin GUIskin;
	public AudioClip ClickSound;
	
	// Draw our GUI
	public void OnGUI()
	{
		GUI.skin = GUIskin;
		// PlayerPrefs.GetInt returns 0 if no HighScore key has been saved.
		GUI.Box(new Rect((Screen.width * 0.50f)-150, (Screen.height * 0.1f)-25, 300, 50), "SCORE: "+PlayerPrefs.GetInt("HighScore"));
		if (GUI.Button(new Rect((Screen.width * 0.50f)-200, (Screen.height * 0.6f)-80, 400, 100), "Y O U   A R E   V I C T O R I O U S !\n CLICK TO PLAY AGAIN"))
		{
			audio.PlayOneShot(ClickSound);
			
			Application.LoadLevel("start");
		}
	}
}
