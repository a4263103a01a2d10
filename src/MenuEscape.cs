/*
 * Applies first-launch defaults and saved mute settings when the menu loads, and maps the Escape
 * key to stepping back through the menus or quitting.
 */
using UnityEngine;

public class MenuEscape : MonoBehaviour {
	 
	public MenuManger menu;
	
	public Menu mainMenu;
	public Menu levelsMenu;
	public Menu mouseSelectionMenu;

	public Menu settings;
	
	public AudioSource audSound;
	public AudioSource audBackground;

	private bool launchAd;



	public GameObject rateUs;
	
	void Awake() {
		
		// Runs only while FirstTimeSound is unset: both channels start unmuted and the rate prompt
		// enters state 1.
		if(PlayerPrefs.GetInt("FirstTimeSound")==0)
		{
			PlayerPrefs.SetInt("FirstTimeSound",1);
			PlayerPrefs.SetInt("Sound",1);
			PlayerPrefs.SetInt("Background",1);
			PlayerPrefs.SetInt("RateUs",1);
			launchAd = true;
		}

		if(launchAd)
		{

			PlayerPrefs.SetInt ("Load", 1);
			
		}

		// State 2 comes from LoadSelectedLevel, and RateUs stores 3 once the prompt is answered.
		if (PlayerPrefs.GetInt ("RateUs") == 2) {
			Debug.Log("Here2");

			rateUs.SetActive(true);
			 
		} 





		
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			audSound.mute = true;
		}
		
		else{
			audSound.mute = false;
		}
		if(PlayerPrefs.GetInt("Background")==0)
		{
			audBackground.mute = true;
		}
		
		else{
			audBackground.mute = false;
		}
	}
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// The checks run in this order, so the first open menu decides the step; with none
			// open, Escape quits.
			if(levelsMenu.isOpen)
			{
				menu.ShowMouse(mouseSelectionMenu);
				
			}
			else if (mouseSelectionMenu.isOpen)
			{
				menu.DisableMouse(mainMenu);
			}
			
			else if(settings.isOpen)
			{
				menu.ShowMenu(mainMenu);
			}
			else
			{
				Application.Quit();
			}
			
		}
	}
}
