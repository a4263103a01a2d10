using UnityEngine;

public class VCButtonPlaymakerUpdater : MonoBehaviour {
	
	public VCButtonBase button;//public value so it appears in PlayMaker action UI
	
	//public vars expose the button state readings
	public bool pressed;
	public bool forcePressed;
	public float holdTime;
	
	/// <summary>
	/// Falls back to a button on the same object; without one, the whole object is destroyed.
	/// </summary>
	void Start () {
		if (this.button == null){
			this.button = this.gameObject.GetComponent<VCButtonBase>();
			if (this.button == null) {
				VCUtils.DestroyWithError(this.gameObject,"You must specify a button for VCButtonPlaymakerUpdater to function.  Destroying this object.");
				return;
			}
		}
	}
	
	/// <summary>
	/// Copies the button state every frame into plain fields that PlayMaker reads.
	/// </summary>
	void Update () {
		
		pressed = button.Pressed;
		forcePressed = button.ForcePressed;
		holdTime = button.HoldTime;
		
	} // END Update
}
