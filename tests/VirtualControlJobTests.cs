/*
 * Virtual-control tests on the empty scene 1: Button builds a VCButtonNgui by hand with up and
 * pressed sprites and a VCPluginSettings object. Tests then feed touches and waits and check the
 * Pressed state, which sprite is enabled, the logged errors and the Playmaker updater's copied
 * values.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 24 and 25: the virtual-controls scripts, on objects added to the empty scene.</summary>
public class VirtualControlJobTests : GameTest
{
	static UISprite Sprite(string name)
	{
		UISprite sprite = new GameObject(name).AddComponent<UISprite>();
		// Each sprite gets its own UIPanel with static widgets.
		sprite.panel = sprite.gameObject.AddComponent<UIPanel>();
		sprite.panel.widgetsAreStatic = true;
		return sprite;
	}

	static VCButtonNgui Button(bool ngui)
	{
		Load(1);
		// VCPluginSettings keeps the most recently woken instance in a static field, so each
		// test's settings object replaces the one from an earlier test.
		new GameObject("VCSettings").AddComponent<VCPluginSettings>().nguiEnabled = ngui;
		GameObject o = new GameObject("NguiButton");
		// With a 40 by 40 size the box spans 80 to 120 on both axes, so a touch at (110, 90) is
		// inside it and one at (130, 90) is outside.
		o.transform.position = new Vector3(100, 100, 0);
		VCButtonNgui button = o.AddComponent<VCButtonNgui>();
		button.size = new Vector2(40, 40);
		button.upStateObject = Sprite("Up").gameObject;
		button.pressedStateObject = Sprite("Pressed").gameObject;
		return button;
	}

	[Fact]
	public void NguiButtonShowsItsPressedState()
	{
		VCButtonNgui button = Button(true);
		// One frame lets Start run Init, which calls ShowPressedState(false) and disables the
		// pressed sprite.
		Run("wait 0.02");
		Assert.False(Get<UISprite>("Pressed").enabled);

		Run("touch 0 Began 110 90");
		Assert.True(button.Pressed);
		Assert.True(Get<UISprite>("Pressed").enabled);
		Assert.False(Get<UISprite>("Up").enabled);

		// Input.EndFrame drops the ended touch, and the extra frame lets Update see no touch and
		// show the up state again.
		Run("touch 0 Ended 110 90", "wait 0.02");
		Assert.False(button.Pressed || Get<UISprite>("Pressed").enabled);
		Assert.True(Get<UISprite>("Up").enabled);

		Run("touch 0 Began 130 90", "touch 0 Ended 130 90");
		Assert.False(button.Pressed);
	}

	[Fact]
	public void NguiButtonWithoutNguiDoesNotInitialise()
	{
		VCButtonNgui button = Button(false);
		// Without NGUI the button does not initialise, so Update ignores touches and the logged
		// error names the button's object.
		Assert.Contains("NguiButton", Said("touch 0 Began 110 90"));
		Assert.False(button.Pressed);
		Run("touch 0 Ended 110 90");
	}

	[Fact]
	public void PlaymakerUpdaterFollowsTheButton()
	{
		VCButtonNgui button = Button(true);
		VCButtonPlaymakerUpdater updater = button.gameObject.AddComponent<VCButtonPlaymakerUpdater>();
		// ForcePressed keeps the button pressed with no touch. HoldTime adds deltaTime each frame,
		// so it reaches about 0.5 after half a second.
		button.ForcePressed = true;
		Run("wait 0.5");
		Assert.True(updater.pressed && updater.forcePressed);
		Assert.InRange(updater.holdTime, 0.4f, 0.51f);

		// An updater with no button logs an error and its object is destroyed within a frame.
		new GameObject("Lonely").AddComponent<VCButtonPlaymakerUpdater>();
		Assert.Contains("You must specify a button", Said("wait 0.02"));
		Assert.Null(Get("Lonely"));
	}
}
