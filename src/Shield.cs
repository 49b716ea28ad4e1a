/*
 * Keeps the shield hovering just above the player mech each frame and fades it out, destroying it
 * once it is nearly transparent.
 */
using UnityEngine;

public class Shield : MonoBehaviour
{
	public GameObject Player;
	
	// Use this for initialization
	public void Start ()
	{
		Player = GameObject.Find ("PlayerMech");
	}
	
	// Update is called once per frame
	public void Update ()
	{	
		if (Player)
		{		
			transform.position = Player.transform.position + Vector3.up * 0.3f;
			// Alpha drops to 95% each frame, so from 1.0 it reaches 0.01 after about 90 frames.
			renderer.material.color = new Color (renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, renderer.material.color.a * 0.95f);
			
			if (renderer.material.color.a <= 0.01)
			{
				Destroy (this.gameObject);
			}
		}
	}
}
