/*
 * Draws RadarTexture bottom-left, 15% of screen width by 20% of height.
 */
using UnityEngine;

public class Radar : MonoBehaviour {
	public Texture2D RadarTexture;
	public void OnGUI() {
		GUI.DrawTexture(new Rect(0, (Screen.height * 0.8f), Screen.width * 0.15f, Screen.height * 0.2f), RadarTexture);
	}
}
