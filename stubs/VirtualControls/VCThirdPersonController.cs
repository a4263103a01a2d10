// Replacement for the virtual-controls plug-in's third-person controller, written from its
// callers in src/: not the plug-in. It holds the move joystick that the game turns off.
using UnityEngine;

public class VCThirdPersonController : MonoBehaviour
{
	static VCThirdPersonController instance;

	public Behaviour moveJoystick;

	public static VCThirdPersonController Instance
	{
		get { return instance; }
	}

	void Awake()
	{
		instance = this;
	}
}
