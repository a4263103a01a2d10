using UnityEngine;

/// <summary>
/// Either answer stores 3 and closes the panel; MenuEscape shows it only for state 2.
/// </summary>
public class RateUs : MonoBehaviour {


	public GameObject rateUs;
	
	
	public void Yes()
	{
		PlayerPrefs.SetInt("RateUs",3);
		
		
		rateUs.SetActive(false);
	}
	
	public void No()
	{
		PlayerPrefs.SetInt("RateUs",3);
		
		rateUs.SetActive(false);
	}
}
