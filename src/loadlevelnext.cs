using UnityEngine;

public class loadlevelnext : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		PlayerPrefs.SetInt ("showad", 0);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	/// <summary>
	/// Loads the next scene in build order; the current scene must not be the last one.
	/// </summary>
	public void LoadLevel()
	{
	



		Application.LoadLevel ((Application.loadedLevel) + 1);
	}
}
