/*
 * Shows or hides the pause menu and sets timeScale to 0 or 1; at 0, deltaTime-scaled movement
 * stops.
 */
using UnityEngine;

public class PauseUnPause : MonoBehaviour {
	public GameObject p_menu;
	public void Change(bool Pause)
	{
		if (Pause) {
						p_menu.SetActive (true);

						Time.timeScale = 0;
				} else {
						p_menu.SetActive (false);
						Time.timeScale = 1;
				}
	}
}
