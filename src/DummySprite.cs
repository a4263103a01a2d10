/*
 * Minimal types that carry only the members VCButtonNgui and other code touch. Hide and Refresh do
 * nothing, and the fields only hold values.
 */
using UnityEngine;

public class SpriteRoot : MonoBehaviour {
	public bool fakeMember;
	public void Hide(bool val) {

	}
}

public class SimpleSprite : SpriteRoot {

}

public class UIButton : SpriteRoot {

}

public class UISprite : MonoBehaviour {
	public bool fakeMember;
	
	public UIPanel panel;
}

public class UIPanel : MonoBehaviour
{
	public bool widgetsAreStatic;
	
	public void Refresh(){}
}
