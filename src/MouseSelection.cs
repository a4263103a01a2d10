/*
 * Saves the chosen rat index, which PlayerCS reads as 1 to 5, then switches to the levels menu and
 * hides the preview models.
 */
using UnityEngine;

public class MouseSelection : MonoBehaviour {

	public MenuManger menu;
	public Menu levels;
	
	public void selectMouse(int index_Mouse)
	{
		PlayerPrefs.SetInt("Rat_Selected",index_Mouse);
        menu.DisableMouse(levels);
		
	} 
	
	
}
