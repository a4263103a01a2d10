// Replacement for the virtual-controls plug-in's settings, written from its callers in src/: not
// the plug-in. A scene turns NGUI on with an object that holds these settings.
using UnityEngine;

public class VCPluginSettings : MonoBehaviour
{
	static VCPluginSettings instance;

	public bool nguiEnabled;

	void Awake()
	{
		instance = this;
	}

	public static bool NguiEnabled(GameObject go)
	{
		if (instance && instance.nguiEnabled)
			return true;
		Debug.LogError("NGUI is not enabled in the plug-in settings, needed by " + go.name);
		return false;
	}
}
