using UnityEngine;

public class Info_Display : MonoBehaviour {
	
	public GameObject info_Panel;
	public GameObject Timer;
	public GameObject ScoreBox;
	public GameObject pause_btn;
	public GameObject mini_map;
	public GameObject help_button;
	public GameObject doubleTap;
	public CatAI [] obj;
	
	/// <summary>
	/// After player play click on the play button of help info to be play , unpase time and activate UI element and kittens
	/// </summary>
	public void OnClick() {
		
		info_Panel.SetActive (false);
		
		// Undoes the zero timeScale set while the help overlay was shown.
		Time.timeScale = 1.0f;
		
		Timer.SetActive (true);
		ScoreBox.SetActive (true);
		pause_btn.SetActive (true);
		mini_map.SetActive (true);
		doubleTap.SetActive (true);
		help_button.SetActive (true);
		
		// Every obj entry must be assigned; an empty slot throws and leaves later kittens hidden.
		for (int i = 0; i < obj.Length; i++) {
			obj[i].gameObject.SetActive(true);
		}
	}
	
}
