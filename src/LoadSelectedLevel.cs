/*
 * Starts loading a scene by name behind a loading image, first advancing the rate prompt state.
 */
using UnityEngine;

public class LoadSelectedLevel : MonoBehaviour {

	 
	public GameObject loadingImage;
	
	public void LoadScene(string level)
	{   
		// Moving RateUs from 1 to 2 makes MenuEscape show the rate panel on the next menu load.
		if (PlayerPrefs.GetInt ("RateUs") == 1) {
			PlayerPrefs.SetInt("RateUs",2);
			}


		Debug.Log ("Heelo" + PlayerPrefs.GetInt ("RateUs"));

		loadingImage.SetActive (true);
		Application.LoadLevel (level);
	}
}
