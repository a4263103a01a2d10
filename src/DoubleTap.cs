/*
 * Holds a static instance set in Awake and a run toggle that switches PlayerCS speed between 0.2
 * and 0.6. It also copies the new value to the joystick's JoystickCS. The eat flag, set by
 * GameController.Eat, is cleared 3 s after it is set.
 */
using UnityEngine;

public class DoubleTap : MonoBehaviour {

	private static DoubleTap instance;
	public GameObject rat ;
	public GameObject playerControl;
	public bool run;
	public bool eat;
	public float tim=0.0f;

	public static DoubleTap Instance
	{
		get{return instance;}
	}
	
	public  void Awake()
	{
		instance = this;
	}

	// Use this for initialization
	void Start () {
		// The joystick is read 0.3 s after Start instead of directly.
		Invoke ("Init", 0.3f);
	}

	void Init()
	{
		rat = playerControl.GetComponent<PlayerCS>().joyStick;
		Debug.Log(rat);
	}
	
	// Update is called once per frame
	void Update () {
		if (eat) {
						// This uses scaled time, so the count pauses while Time.timeScale is 0.
						tim += Time.deltaTime;
						if (tim >= 3f) {
								tim = 0;
								eat= false;
						}
				}
	}
	/// <summary>
	/// Example: with run false, speed becomes 0.6 and run becomes true. The joystick object must
	/// already have been fetched by Init.
	/// </summary>
	public void Change(){
		if (run) 
		{
				playerControl.GetComponent<PlayerCS> ().speed = 0.2f;
				run = false;
		}
		else 
		{
				playerControl.GetComponent<PlayerCS> ().speed=0.6F;
				run = true;
		}

        rat.GetComponent<JoystickCS> ().run = run;

        
	}
}
