// Stand-in for the NGUI library: the two NGUITools calls and UISprite's sprite name.
using UnityEngine;

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state) { go.SetActive(state); }
	public static bool GetActive(GameObject go) { return go && go.activeInHierarchy; }
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
}
