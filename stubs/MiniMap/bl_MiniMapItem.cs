// Replacement for the minimap plug-in's item, written from its callers in src/: not the plug-in.
// While the item lives its icon is on the minimap.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour
{
	public GameObject icon;

	/// <summary>Takes the icon off the minimap.</summary>
	public void DestroyItem(bool immediate)
	{
		Destroy(icon);
	}
}
