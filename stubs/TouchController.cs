// Stand-in for the on-screen touch sticks: two sticks whose x and y the host sets.
using UnityEngine;

public class TouchController : MonoBehaviour
{
	readonly TouchStick[] sticks = { new TouchStick(), new TouchStick() };

	public TouchStick GetStick(int i) { return sticks[i]; }
}

public class TouchStick
{
	public float x, y;

	public float GetAxis(string axis) { return axis == "Horizontal" ? x : axis == "Vertical" ? y : 0; }

	/// <summary>The stick's direction in degrees: 0 up, 90 right.</summary>
	public float GetAngle() { return Mathf.Atan2(x, y) * Mathf.Rad2Deg; }
}
