// Replacement for the virtual-controls plug-in's button with up and pressed states, written from
// its callers in src/: not the plug-in.
using UnityEngine;

public abstract class VCButtonWithBehaviours : VCButtonBase
{
	public GameObject upStateObject;
	public GameObject pressedStateObject;

	/// <summary>The button's box on the screen in pixels, centred on its position.</summary>
	public Vector2 size;

	protected Behaviour _upBehaviour;
	protected Behaviour _pressedBehavior;

	protected override bool Init()
	{
		InitBehaviours();
		ShowPressedState(false);
		return true;
	}

	protected abstract void InitBehaviours();

	protected override void ShowPressedState(bool pressed)
	{
		if (_pressedBehavior != null)
			_pressedBehavior.enabled = pressed;
		if (_upBehaviour != null)
			_upBehaviour.enabled = !pressed;
	}

	protected bool AABBContains(Vector2 point)
	{
		Vector3 centre = transform.position;
		return System.Math.Abs(point.x - centre.x) <= size.x / 2 && System.Math.Abs(point.y - centre.y) <= size.y / 2;
	}
}
