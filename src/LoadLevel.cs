using UnityEngine;
using UnityEngine.UI;

public class LoadLevel : MonoBehaviour {


	/// <summary>
	///  function to load the level from level menu, the level number pass as parameter when we call this function
	/// </summary>
	/// <param name="level">here we take level number as input to load the level</param>
	public void LoadScene (int level)
	{
		// level is a scene build index and must be listed in Build Settings.
		Application.LoadLevel (level);
	}


}
