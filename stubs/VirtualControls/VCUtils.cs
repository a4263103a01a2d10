// Replacement for the virtual-controls plug-in's helpers, written from its callers in src/: not the plug-in.
using UnityEngine;

public static class VCUtils
{
	public static void DestroyWithError(GameObject go, string message)
	{
		Debug.LogError(message);
		Object.Destroy(go);
	}
}
