/*
 * Keeps one current Menu open and swaps it on request, optionally showing or hiding the five rat
 * preview models; Update also drives global volume from two static flags.
 */
using UnityEngine;
using UnityEngine.UI;
public class MenuManger : MonoBehaviour {

	public Menu CurrentMenu;
	
	public GameObject blackrat;
	public GameObject whiterat;
	public GameObject cartoonrat;
	public GameObject diseasedrat;
	public GameObject hairlessrat;



	public static bool txt_bool = true;
	public static bool sound_bool = true;
	
	//ShowMenu start Menu 
	
	public void Start () {
		// Restores normal time in case a paused game scene left timeScale at 0.
		Time.timeScale = 1;
		ShowMenu(CurrentMenu);
	}
	
	void Update()
	{
		// Only agreeing flags change anything; when they differ, the volume and the saved vol key
		// keep their last values.
		if(sound_bool ==true && txt_bool == true)
		{
			PlayerPrefs.SetInt("vol",1);
			AudioListener.volume=1.0f;
			
		}
		
		else if(sound_bool==false && txt_bool==false)
		{
			PlayerPrefs.SetInt("vol",0);
			AudioListener.volume = 0.0f;
			
		}
	}
	
	public void ShowMenu(Menu menu)
	{
		// With no current menu set, the call does nothing.
		if(CurrentMenu != null)
		{
			CurrentMenu.isOpen=false;
			CurrentMenu= menu;
			CurrentMenu.isOpen=true;
		}
	}

	/// <summary>
	/// Same swap as ShowMenu, then shows all five rat models for the selection screen.
	/// </summary>
	public void ShowMouse(Menu menu)
	{
		
		if(CurrentMenu != null)
		{
			CurrentMenu.isOpen=false;
			CurrentMenu= menu;
			CurrentMenu.isOpen=true;
			
			blackrat.SetActive(true);
			whiterat.SetActive(true);
			cartoonrat.SetActive(true);
			diseasedrat.SetActive(true);
			hairlessrat.SetActive(true);
		}
	}


	/// <summary>
	/// Same swap, then hides all five rat models.
	/// </summary>
	public void DisableMouse(Menu menu)
	{
		
		if(CurrentMenu != null)
		{
			CurrentMenu.isOpen=false;
			CurrentMenu= menu;
			CurrentMenu.isOpen=true;
			
			blackrat.SetActive(false);
			whiterat.SetActive(false);
			cartoonrat.SetActive(false);
			diseasedrat.SetActive(false);
			hairlessrat.SetActive(false);
		}
	}

	/// <summary>
	/// Opens the new menu without closing the current one, so both stay open.
	/// </summary>
	public void Showothermenu(Menu menu)
	{
		if(CurrentMenu != null)
		{
			CurrentMenu= menu;
			CurrentMenu.isOpen=true;
		}
	}
	public void othermenuopen(Menu menu)
	{
		menu.isOpen=true;
	}
	public void OtherMenu(Menu othermenu)
	{
		if(othermenu != null)
		{
			othermenu.isOpen=false;
		}
	}
	
	public void Quit()
	{
		Application.Quit();
	}
	
	/// <summary>
	/// Opens an external store page through Application.OpenURL.
	/// </summary>
	public void MoreApps()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=DrameDex+3D+Games");
	}
}
