/*
 * Spins this object about the world up axis at SpinSpeed degrees per second.
 */
using UnityEngine;

public class Propeller : MonoBehaviour {
	public float SpinSpeed = -45.0f;
	public void Update() {
		transform.Rotate(Vector3.up, SpinSpeed * Time.deltaTime, Space.World);
	}
}
