/*
 * Draws the level-select screen from saved PlayerPrefs values. Awake runs first: for levels 2
 * through 9 it either shows a lock image and disables the button, or hides the lock and lights the
 * stars; level 1 is never locked and always gets its stars. Start then shows the music and sound
 * buttons that match saved state and gives Rat_Selected a default. Lock entries are matched by
 * index, so level N uses LockImages[N-2] and LevelLock[N-2], and both arrays need at least eight
 * entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelsStatus : MonoBehaviour {
	/// <summary>
	/// Each array holds one level's star objects in display order; a rating of n turns on the first
	/// n, so three entries are needed for a rating of 3.
	/// </summary>
	[Header("Levels Stars")]
	public GameObject[] Level1Stars;
	public GameObject[] Level2Stars;
	public GameObject[] Level3Stars;
	public GameObject[] Level4Stars;
	public GameObject[] Level5Stars;
	public GameObject[] Level6Stars;
	public GameObject[] Level7Stars;
	public GameObject[] Level8Stars;
	public GameObject[] Level9Stars;

	/// <summary>
	/// Each setting's On and Off buttons are shown one at a time to reflect the saved value.
	/// </summary>
	[Header("Settings")]
	public Button musicOn;
	public Button musicOff;
	public Button soundOn;
	public Button soundOff;

	/// <summary>
	/// Indexed from level 2, so entry 0 is the level 2 button and entry 7 the level 9 button.
	/// </summary>
	public Button[] LevelLock;
	public GameObject[] LockImages;

	/// <summary>
	/// A saved 0, which is also what a missing key returns, means muted and shows the On button;
	/// any other value shows the Off button. This matches SoundOnOff, which stores 1 and shows Off
	/// when a channel is turned on.
	/// </summary>
	void StatusCheck()
	{
		if(PlayerPrefs.GetInt("Background")==0)
		{
			musicOn.gameObject.SetActive(true);
			musicOff.gameObject.SetActive(false);
		}
		else
		{
			musicOn.gameObject.SetActive(false);
			musicOff.gameObject.SetActive(true);
		}


		if(PlayerPrefs.GetInt("Sound")==0)
		{
			soundOn.gameObject.SetActive(true);
			soundOff.gameObject.SetActive(false);
		}
		else
		{
			soundOn.gameObject.SetActive(false);
			soundOff.gameObject.SetActive(true);
		}
	}

	// Use this for initialization
	void Start () {
		StatusCheck ();
		// With no saved choice, rat 1 is stored so that PlayerCS has a case that activates a
		// model.
		if(PlayerPrefs.GetInt("Rat_Selected")==0)
		{
			PlayerPrefs.SetInt("Rat_Selected",1);
		}
	}
	/// <summary>
	/// Awake runs before Start, so locks and stars are set before the settings buttons.
	/// </summary>
	void Awake()
	{

		// Level 1 has no unlock key; its stars show whenever a rating is saved.
		Level1Update (PlayerPrefs.GetInt("Level1Rating"));
		
		// A missing or zero unlock key keeps level 2 locked, and its rating is read only once it
		// is unlocked.
		if(PlayerPrefs.GetInt("Level2")==0)
		{
			LockImages[0].SetActive(true);
			LevelLock[0].interactable = false;
			
		}
		else
		{
			LockImages[0].SetActive(false);
			LevelLock[0].interactable = true;
			Level2Update (PlayerPrefs.GetInt("Level2Rating"));
		}
		
		// Level 3 uses index 1 of both lock arrays.
		if(PlayerPrefs.GetInt("Level3")==0)
		{
			LockImages[1].SetActive(true);
			LevelLock[1].interactable = false;
			
		}
		else
		{
			LockImages[1].SetActive(false);
			LevelLock[1].interactable = true;
			Level3Update (PlayerPrefs.GetInt("Level3Rating"));
		}
		
		// Level 4 uses index 2.
		if(PlayerPrefs.GetInt("Level4")==0)
		{
			LockImages[2].SetActive(true);
			LevelLock[2].interactable = false;
			
		}
		else
		{
			LockImages[2].SetActive(false);
			LevelLock[2].interactable = true;
			Level4Update (PlayerPrefs.GetInt("Level4Rating"));
		}
		
		if(PlayerPrefs.GetInt("Level5")==0)
		{
			LockImages[3].SetActive(true);
			LevelLock[3].interactable = false;
			
		}
		else
		{
			LockImages[3].SetActive(false);
			LevelLock[3].interactable = true;
			Level5Update (PlayerPrefs.GetInt("Level5Rating"));
		}
		
		if(PlayerPrefs.GetInt("Level6")==0)
		{
			LockImages[4].SetActive(true);
			LevelLock[4].interactable = false;
			
		}
		else
		{
			LockImages[4].SetActive(false);
			LevelLock[4].interactable = true;
			Level6Update (PlayerPrefs.GetInt("Level6Rating"));
		}
		
		if(PlayerPrefs.GetInt("Level7")==0)
		{
			LockImages[5].SetActive(true);
			LevelLock[5].interactable = false;
			
		}
		else
		{
			LockImages[5].SetActive(false);
			LevelLock[5].interactable = true;
			Level7Update (PlayerPrefs.GetInt("Level7Rating"));
		}
		
		if(PlayerPrefs.GetInt("Level8")==0)
		{
			LockImages[6].SetActive(true);
			LevelLock[6].interactable = false;
			
		}
		else
		{
			LockImages[6].SetActive(false);
			LevelLock[6].interactable = true;
			Level8Update (PlayerPrefs.GetInt("Level8Rating"));
		}
		
		// Level 9 uses the last index, 7.
		if(PlayerPrefs.GetInt("Level9")==0)
		{
			LockImages[7].SetActive(true);
			LevelLock[7].interactable = false;

			
		}
		else
		{
			LockImages[7].SetActive(false);
			LevelLock[7].interactable = true;
			Level9Update (PlayerPrefs.GetInt("Level9Rating"));
		}
	}
	/// <summary>
	/// Ratings 1, 2 and 3 turn on that many stars. A 0 or any other value leaves every star as
	/// placed in the scene, since nothing here switches a star off.
	/// </summary>
	void Level1Update(int ratingStatus)
	{
		if (ratingStatus == 1) {
			Level1Stars[0].SetActive(true);
		} else if (ratingStatus == 2) {

			Level1Stars[0].SetActive(true);
			Level1Stars[1].SetActive(true);

		}else if (ratingStatus == 3) {

			Level1Stars[0].SetActive(true);
			Level1Stars[1].SetActive(true);
			Level1Stars[2].SetActive(true);
		}

	}
	/// <summary>
	/// Same star rule for level 2, applied only after Awake finds it unlocked.
	/// </summary>
	void Level2Update(int ratingStatus)
	{
		if (ratingStatus == 1) {

			Level2Stars[0].SetActive(true);
		} else if (ratingStatus == 2) {
			
			Level2Stars[0].SetActive(true);
			Level2Stars[1].SetActive(true);

		}else if (ratingStatus == 3) {

			Level2Stars[0].SetActive(true);
			Level2Stars[1].SetActive(true);
			Level2Stars[2].SetActive(true);

		}
		
	}
	void Level3Update(int ratingStatus)
    {
		if (ratingStatus == 1) {

			Level3Stars[0].SetActive(true);
		} else if (ratingStatus == 2) {
			
			Level3Stars[0].SetActive(true);
			Level3Stars[1].SetActive(true);

		}else if (ratingStatus == 3) {

			Level3Stars[0].SetActive(true);
			Level3Stars[1].SetActive(true);
			Level3Stars[2].SetActive(true);

		}
		
	}
	void Level4Update(int ratingStatus)
	{
		if (ratingStatus == 1) {

			Level4Stars[0].SetActive(true);
		} else if (ratingStatus == 2) {
			
			Level4Stars[0].SetActive(true);
			Level4Stars[1].SetActive(true);

		}else if (ratingStatus == 3) {

			Level4Stars[0].SetActive(true);
			Level4Stars[1].SetActive(true);
			Level4Stars[2].SetActive(true);

		}
		
	}
	void Level5Update(int ratingStatus)
	{
		if (ratingStatus == 1) {

			Level5Stars[0].SetActive(true);
		} else if (ratingStatus == 2) {
			
			Level5Stars[0].SetActive(true);
			Level5Stars[1].SetActive(true);

		}else if (ratingStatus == 3) {

			Level5Stars[0].SetActive(true);
			Level5Stars[1].SetActive(true);
			Level5Stars[2].SetActive(true);

		}
		
	}
	void Level6Update(int ratingStatus)
	{
		if (ratingStatus == 1) {

			Level6Stars[0].SetActive(true);
		} else if (ratingStatus == 2) {
			
			Level6Stars[0].SetActive(true);
			Level6Stars[1].SetActive(true);

		}else if (ratingStatus == 3) {

			Level6Stars[0].SetActive(true);
			Level6Stars[1].SetActive(true);
			Level6Stars[2].SetActive(true);

		}
		
	}
	void Level7Update(int ratingStatus)
	{
		if (ratingStatus == 1) {

			Level7Stars[0].SetActive(true);
		} else if (ratingStatus == 2) {
			
			Level7Stars[0].SetActive(true);
			Level7Stars[1].SetActive(true);

		}else if (ratingStatus == 3) {

			Level7Stars[0].SetActive(true);
			Level7Stars[1].SetActive(true);
			Level7Stars[2].SetActive(true);

		}
		
	}
	void Level8Update(int ratingStatus)
	{
		if (ratingStatus == 1) {

			Level8Stars[0].SetActive(true);
		} else if (ratingStatus == 2) {
			
			Level8Stars[0].SetActive(true);
			Level8Stars[1].SetActive(true);

		}else if (ratingStatus == 3) {

			Level8Stars[0].SetActive(true);
			Level8Stars[1].SetActive(true);
			Level8Stars[2].SetActive(true);

		}
		
	}
	void Level9Update(int ratingStatus)
	{
		if (ratingStatus == 1) {

			Level9Stars[0].SetActive(true);
		} else if (ratingStatus == 2) {
			
			Level9Stars[0].SetActive(true);
			Level9Stars[1].SetActive(true);

		}else if (ratingStatus == 3) {

			Level9Stars[0].SetActive(true);
			Level9Stars[1].SetActive(true);
			Level9Stars[2].SetActive(true);

		}
		
	}
}
