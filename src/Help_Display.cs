using UnityEngine;

public class Help_Display : MonoBehaviour {

	public GameObject help_Info;
	public GameObject miniMap;

	/// <summary>
	///  check the player pref if it is first time or not. If first time then it pauses the time and displays the help_Info
	/// </summary>
	void Awake () {

		// A missing key reads as 0, so a fresh install counts as the first launch.
		int intFirstTime = PlayerPrefs.GetInt("FirstTime");
		
		if (intFirstTime == 0) {
			
			Time.timeScale = 0.0f;
			help_Info.SetActive(true);
			// Stored 1 keeps the overlay from opening on later launches.
			PlayerPrefs.SetInt("FirstTime", 1);
		}
	}
	
	/// <summary>
	/// when help button is pressed pause the time, hide the mini map and display the help info
	/// </summary>
	public void DisplayInfo()
	{
		Time.timeScale = 0.0f;
		miniMap.SetActive(false);
		help_Info.SetActive(true);
	}

	/// <summary>
	/// when play button is pressed unpause the time, show the mini map and remove the help info
	/// </summary>
	public void HideInfo()
	{
		Time.timeScale = 1.0f;
		miniMap.SetActive(true);
		help_Info.SetActive(false);
	}

}
