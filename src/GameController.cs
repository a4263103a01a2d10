/*
 * Runs one level from the rat object: a countdown, cheese scoring, reactions to traps, cats and
 * home, and the win or loss screens. Awake stores the singleton and freezes time. Each Update then
 * either shows the loss menu, shows the win menu and saves stars and unlocks, or ticks the timer
 * and applies the level's win rule. OnTriggerEnter changes the score and Home, or ends the run at
 * once through Dead. PlayerPrefs brings in the Sound setting and stores the GameOver, LevelClear,
 * rating and unlock values.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameController : MonoBehaviour {

	private static GameController instance;
	private PauseUnPause pause;
	public GameObject w_menu;
	public GameObject g_menu;
	public Text warning;
	public Text scoreWin;
	public Text time_Clock;
	public GameObject pause_btn;
	public GameObject help_btn;
	public GameObject Star1,Star2,Star3;
	public bool Renew;
	public bl_MiniMapItem Icon;
	public Text cheeseText;
	public Text timer;
	public float time =0.0F;
	private int score = 0;
	private int sec=0;
	private int min=0;
	/// <summary>
	/// Holds eaten cheese waiting for Kill, oldest first. Each Eat adds one object and schedules
	/// exactly one Kill.
	/// </summary>
	private Queue<GameObject> otherObj = new Queue<GameObject>();
	private Animator anim;
	public bool Win;
	/// <summary>
	/// Set to the loaded scene index minus 1. It selects the win rule and sets the cheese needed
	/// before Home counts.
	/// </summary>
	private int index;
	/// <summary>
	/// Stays 0 until WinConditions records a win.
	/// </summary>
	private int Stars = 0;
	/// <summary>
	/// One-shot guards, so the GameOver and LevelClear preferences are written at most once per
	/// run.
	/// </summary>
	private bool gameOverAd = true;
	private bool levelClearAd = true;
	private bool Home=false;
	public AudioClip catAttack;
	public AudioClip eatCheese;
	public AudioClip trap;
	private AudioSource aud;
	public GameObject doubleTap;
	public int totalScore=0;
	
	public static GameController Instance
	{
		get{return instance;}
	}

	void  Awake()
	{
		instance = this;
		pause = pause_btn.GetComponent<PauseUnPause> ();
		// While timeScale is 0, Time.deltaTime is 0, so the countdown below does not advance.
		Time.timeScale = 0f;
	}

	void Start () {
		// These reset the flags at the start of each level, because Dead and the win branch set
		// them to 1.
		PlayerPrefs.SetInt ("showad", 1);
		PlayerPrefs.SetInt ("GameOver",0);
		PlayerPrefs.SetInt ("LevelClear",0);
		cheeseText.text = "0/" + totalScore.ToString();
		anim = GetComponent<Animator> ();
		index = Application.loadedLevel - 1;
		aud = GetComponent<AudioSource> ();
	}
 
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			pause.Change(true);
		}
		// This branch repeats every frame. Dead's guard keeps the GameOver preference from being
		// written again.
		if(Renew || time <0)
		{
			Dead ();
			warning.text = "Time Finished ...";
			g_menu.SetActive(true);
		}
		else if (Win) 
		{
			// Stars can be 0 on levels 5 and 7, and then no star is shown.
			if (Stars == 1) {
				Star1.SetActive (true);
			}
			else if (Stars == 2){
				Star1.SetActive (true);
				Star2.SetActive (true);
			}
			else if(Stars == 3){
				Star1.SetActive (true);
				Star2.SetActive (true);
				Star3.SetActive (true);
			}

			// This runs every frame while Win is set. Ratings are only raised and unlocks only set
			// from 0, so repeat calls change nothing.
			updateRating_UnlockLevels(Stars);
			
			pause_btn.SetActive(false);
			help_btn.SetActive(false);
			doubleTap.SetActive(false);
			Time.timeScale = 0f;
			scoreWin.text = score.ToString();
			time_Clock.text = timer.text;
			if(levelClearAd){
				PlayerPrefs.SetInt ("LevelClear",1);
				levelClearAd = false;
			}
			w_menu.SetActive(true);
		}
		else
		{
			// Example: time 65.2 gives min 1 and sec 5, so the text is "1:05". Below 0 the first
			// branch ends the run on the next frame.
			time-= Time.deltaTime;
			min = (int)(time/60);
			sec = (int)(time%60);
			if(sec <10)
			{
				timer.text =min+":0"+sec;
			}
			else{
				timer.text =min+":"+sec;
			}
			
			// A Win set here takes effect on the next Update.
			WinConditions(index);
		}
		
	}
	void OnTriggerEnter (Collider other)
	{	
		Debug.Log ("Collision Detection" + other.gameObject.tag);
		// The tags are tested separately, and a collider's single tag matches at most one branch.
		if (other.gameObject.tag == "Cheese") 
		{
			Eat(other);
		}
		if (other.gameObject.tag == "Bait") 
		{
			if (PlayerPrefs.GetInt("Sound")==1)
				aud.PlayOneShot(trap);
			Dead ();
			warning.text = "Avoid Traps !";
			g_menu.SetActive(true);

		}
		if (other.gameObject.tag == "Cat") 
		{
			if (PlayerPrefs.GetInt("Sound")==1)
				aud.PlayOneShot(catAttack);
			other.gameObject.animation.Play("cat_attack");
			// CatAI chases only while its agent is enabled, so the cat stops chasing.
			other.gameObject.GetComponent<UnityEngine.NavMeshAgent>().enabled=false;
			Dead ();
			warning.text = "Cat Got You !";
			g_menu.SetActive(true);
		
		}
		// For example, on level 2 Home counts only after 2 cheese. Once set, Home stays true.
		if (other.gameObject.tag == "Home")
				if (score >= index) {						Home = true;				}

	}
	/// <summary>
	/// The collider is disabled at once so the cheese can't be eaten twice. The object and its
	/// minimap icon go 1.3 s later in Kill, oldest eaten first.
	/// </summary>
	void Eat(Collider other)
	{
		anim.SetBool ("Attack", true);
		DoubleTap.Instance.eat = true;
		if (PlayerPrefs.GetInt("Sound")==1){
			aud.PlayOneShot(eatCheese);
            // This sits inside the Sound branch, so the move joystick is disabled only when Sound
            // is 1.
            VCThirdPersonController.Instance.moveJoystick.enabled = false;
		}
		otherObj.Enqueue (other.gameObject);
		other.gameObject.collider.enabled = false;
		
		// Invoke runs on scaled time, so a pending Kill waits while the game is frozen.
		Invoke ("Kill", 1.3f);
		score++;
		// totalScore, set in the Inspector, is the denominator. It only grows, and only if the
		// score passes it.
		if (totalScore < score) {
						totalScore = score;
				}
		cheeseText.text = score.ToString() + "/" + totalScore.ToString();
		
	}

	void Kill()
	{
		anim.SetBool ("Attack", false);
		// Peek and Dequeue both act on the oldest queued cheese, so its icon and its object are
		// removed together.
		Icon = otherObj.Peek ().GetComponent<bl_MiniMapItem>();
		Icon.DestroyItem (true);
		Destroy (otherObj.Dequeue ());
	}
	
	void Dead()
	{
		if (gameOverAd) {
						PlayerPrefs.SetInt ("GameOver",1);
						gameOverAd = false;
				}	
		anim.SetBool ("IsDead", true);
		pause_btn.SetActive(false);
		help_btn.SetActive(false);
		Time.timeScale = 0f;
	}
	/// <summary>
	/// Odd levels 1 to 7 win on an exact cheese count, with stars from the time left. Levels 2, 4,
	/// 6, 8 and 9 win on reaching Home: 3 stars above a cheese count, 2 otherwise.
	/// </summary>
	void WinConditions(int index)
	{
		switch(index)
		{
		case 1:
		    // Example: a second cheese with 20 s left fails the 30 s test and passes the 15 s
		    // test, giving 2 stars.
		    if (score == 2)
			{
				Win=true;
				if (time > 30) {
						Stars = 3;
				} else {
						if (time > 15) {
								Stars = 2;
						} else {
								Stars = 1;
						}
				}
			}
			break;
		case 2: 
			if (Home == true)
			{
				Win=true;
				if( score > 2) {
						Stars = 3;
				} else {
						Stars = 2;
				}
			}
			break;
		case 3: 
			if (score == 4) {
				Win=true;
				if (time > 60) {
						Stars = 3;
				} else {
						if (time > 30) {
							Stars = 2;
					 } else {
							Stars = 1;
					}
				}
			 }
			break;
		case 4:
			if (Home == true)
			{
				Win=true;
				if (score > 4) {
						Stars = 3;
				} else {
						Stars = 2;
				}
			}
			break;
		case 5: 
			if (score == 6) {
				Win=true;
				if (time > 30) {
					Stars = 3;
				} else {
					if (time > 15) {
							Stars = 2;
					} else {
							// On this level, and on level 7, winning with 15 s or less left scores
							// 0 stars.
							Stars = 0;
					}
				} 
				}
			break;
		case 6:
			if (Home == true){
				Win=true;
				if(score > 6) {
						Stars = 3;
				} else {
						Stars = 2;
				}
			}
			break;
		case 7: 
			if (score == 8) {
				Win=true;
				if (time > 30) {
					Stars = 3;
				} else {
					if (time > 15) {
							Stars = 2;
					} else {
							Stars = 0;
					}
				}
			}
			break;
		case 8:
			if (Home == true){
				Win=true;
				if (score > 8) {
						Stars = 3;
				} else {
						Stars = 2;
				}
			}
			break;
		case 9: 
			if (Home == true){
				Win=true;
				if (score > 10) {
						Stars = 3;
				} else {
						Stars = 2;
				}
			}
			break;
			
		}
		
	}
	public int getScore(){
		return score;
	}

	//NB: This only works with Wandering Rat Level scenes. i.e Level1, etc.
	//Adds a Level Unlock and Level Rating Capability.
	void updateRating_UnlockLevels(int stars_gotten){
		// This matches index from Start, so the rating saved is for the level just won.
		int level = Application.loadedLevel -1;

		switch(level){
		case 1:
			//Level 1
			int rating = PlayerPrefs.GetInt ("Level1Rating");
			// A preference that has never been stored reads as 0, so the first win always saves
			// its stars.
			if(stars_gotten > rating){
				PlayerPrefs.SetInt("Level1Rating", stars_gotten);
			}

			// Unlock Next Level...
			int unlock = PlayerPrefs.GetInt ("Level2");
			if(unlock == 0){
				PlayerPrefs.SetInt("Level2", 1);
			}

			break;
		case 2:
			
			//Level 2
			rating = PlayerPrefs.GetInt ("Level2Rating");
			if(stars_gotten > rating){
				PlayerPrefs.SetInt("Level2Rating", stars_gotten);
			}

			// Unlock Next Level...
			unlock = PlayerPrefs.GetInt ("Level3");
			if(unlock == 0){
				PlayerPrefs.SetInt("Level3", 1);
			}
			break;
		case 3:
			
			//Level 3
			rating = PlayerPrefs.GetInt ("Level3Rating");
			if(stars_gotten > rating){
				PlayerPrefs.SetInt("Level3Rating", stars_gotten);
			}

			// Unlock Next Level...
			unlock = PlayerPrefs.GetInt ("Level4");
			if(unlock == 0){
				PlayerPrefs.SetInt("Level4", 1);
			}
			break;
		case 4:
			
			//Level 4
			rating = PlayerPrefs.GetInt ("Level4Rating");
			if(stars_gotten > rating){
				PlayerPrefs.SetInt("Level4Rating", stars_gotten);
			}

			// Unlock Next Level...
			unlock = PlayerPrefs.GetInt ("Level5");
			if(unlock == 0){
				PlayerPrefs.SetInt("Level5", 1);
			}
			break;
		case 5:
			
			//Level 5
			rating = PlayerPrefs.GetInt ("Level5Rating");
			if(stars_gotten > rating){
				PlayerPrefs.SetInt("Level5Rating", stars_gotten);
			}

			// Unlock Next Level...
			unlock = PlayerPrefs.GetInt ("Level6");
			if(unlock == 0){
				PlayerPrefs.SetInt("Level6", 1);
			}
			break;
		case 6:
			
			//Level 6
			rating = PlayerPrefs.GetInt ("Level6Rating");
			if(stars_gotten > rating){
				PlayerPrefs.SetInt("Level6Rating", stars_gotten);
			}

			// Unlock Next Level...
			unlock = PlayerPrefs.GetInt ("Level7");
			if(unlock == 0){
				PlayerPrefs.SetInt("Level7", 1);
			}
			break;
		case 7:
			
			//Level 7
			rating = PlayerPrefs.GetInt ("Level7Rating");
			if(stars_gotten > rating){
				PlayerPrefs.SetInt("Level7Rating", stars_gotten);
			}

			// Unlock Next Level...
			unlock = PlayerPrefs.GetInt ("Level8");
			if(unlock == 0){
				PlayerPrefs.SetInt("Level8", 1);
			}
			break;
		case 8:
			
			//Level 8
			rating = PlayerPrefs.GetInt ("Level8Rating");
			if(stars_gotten > rating){
				PlayerPrefs.SetInt("Level8Rating", stars_gotten);
			}

			// Unlock Next Level...
			unlock = PlayerPrefs.GetInt ("Level9");
			if(unlock == 0){
				PlayerPrefs.SetInt("Level9", 1);
			}
			break;
		case 9:
			
			//Level 9
			rating = PlayerPrefs.GetInt ("Level9Rating");
			if(stars_gotten > rating){
				PlayerPrefs.SetInt("Level9Rating", stars_gotten);
			}
			break;
		}
	}
}
