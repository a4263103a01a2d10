// Replacement for the virtual-controls plug-in's button base, written from its callers in src/:
// not the plug-in. Pressed while forced or while an active touch collides with the button.
using UnityEngine;

public abstract class VCButtonBase : MonoBehaviour
{
	public bool ForcePressed;

	public bool Pressed { get; private set; }

	/// <summary>Seconds of game time that the button has been pressed; 0 while it is up.</summary>
	public float HoldTime { get; private set; }

	bool initialised;

	protected virtual bool Init()
	{
		return true;
	}

	protected abstract bool Colliding(VCTouchWrapper tw);

	protected virtual void ShowPressedState(bool pressed)
	{
	}

	void Start()
	{
		initialised = Init();
	}

	void Update()
	{
		if (!initialised)
			return;
		bool pressed = ForcePressed;
		for (int i = 0; i < Input.touchCount; i++)
		{
			VCTouchWrapper tw = new VCTouchWrapper(Input.GetTouch(i));
			if (tw.Active && Colliding(tw))
				pressed = true;
		}
		HoldTime = pressed ? HoldTime + Time.deltaTime : 0f;
		if (pressed != Pressed)
		{
			Pressed = pressed;
			ShowPressedState(pressed);
		}
	}
}
