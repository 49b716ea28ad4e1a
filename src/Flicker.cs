using UnityEngine;

public class Flicker : MonoBehaviour {

	// Update is called once per frame
	public void Update () {
		
		// About one frame in ten toggles the light.
		if (Random.value > 0.9f) {
			
			if(light.enabled)
				light.enabled = false;
			else 
				light.enabled = true;
		}
	}
}
