/*
 * Adapts the VC button to NGUI sprites. Init stops with false unless VCPluginSettings reports NGUI
 * enabled on this object. The up and pressed behaviours are read as UISprite. After the base state
 * change, the sprite matching the current Pressed value has its panel refreshed when that panel's
 * widgets are static. Touch hits are tested against the button's bounding box.
 */
using UnityEngine;


public class VCButtonNgui : VCButtonWithBehaviours
{
	protected override bool Init()
	{
		if (!VCPluginSettings.NguiEnabled(this.gameObject)) return false;
		
		return base.Init();
	}
	
	protected override void InitBehaviours()
	{
		if (this.upStateObject != null) this._upBehaviour = upStateObject.GetComponent<UISprite>();
		if (this.pressedStateObject != null) this._pressedBehavior = pressedStateObject.GetComponent<UISprite>();
	}
	
	protected override void ShowPressedState(bool pressed)
	{
		base.ShowPressedState(pressed);

		if (this.Pressed == true)
		{
			// The as cast gives null if the behaviour is not a UISprite. In that case the refresh
			// is skipped.
			UISprite buttonNGUI = this._pressedBehavior as UISprite;
			if (buttonNGUI != null && buttonNGUI.panel.widgetsAreStatic) buttonNGUI.panel.Refresh();
		}
		else
		{
			UISprite buttonNGUI = this._upBehaviour as UISprite;
			if (buttonNGUI != null && buttonNGUI.panel.widgetsAreStatic) buttonNGUI.panel.Refresh();
		}
	}
	
	protected override bool Colliding(VCTouchWrapper tw)
	{
		return this.AABBContains(tw.position);
	}
}
