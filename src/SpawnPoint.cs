/*
 * Marks this position in the editor with an icon.
 */
using UnityEngine;

public class SpawnPoint : MonoBehaviour
{	
	public void OnDrawGizmos ()
	{
		Gizmos.DrawIcon (transform.position, "Light Gizmo.tiff");
	}
}
