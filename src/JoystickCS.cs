/*
 * Turns touches into stick values and animator flags for one rat. Update schedules
 * JoystickMovement and JoystickRotation through Invoke. The movement pass claims a left-half
 * finger and measures its drag from where it first landed; once past moveArea it writes fixed left
 * inputs and sets the animator walk or run flags. The rotation pass claims a right-half finger and
 * copies its per-frame drag into the right inputs. Finger ownership lives in the string ID fields,
 * where an empty string means that side is free, and PlayerCS reads the public input fields to
 * move and turn the character.
 */
using UnityEngine;

/// <summary>
/// Per-rat touch joystick. Tracks one left-half finger as a drag stick that drives the walk/run
/// animator flags, and one right-half finger whose drag turns the rat.
/// </summary>
public class JoystickCS : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so Instance points at whichever JoystickCS ran Awake last.
	/// </summary>
	private static JoystickCS instance;

	public static JoystickCS Instance {
		get {
			return instance;
		}
	}

	/// <summary>
	/// Set to +0.6 or -0.6 once the left drag passes the dead zone, and back to 0 when the left
	/// finger lifts; PlayerCS uses it as local sideways movement before scaling by speed.
	/// </summary>
	public float leftHorizontalInput;
	/// <summary>
	/// Holds the right finger's horizontal drag for the current frame; PlayerCS turns the body by
	/// this many degrees around Y each frame.
	/// </summary>
	public float rightHorizontalInput;
	
	/// <summary>
	/// Holds +0.9 or -0.9 past the dead zone and 0 after release; PlayerCS uses it as local forward
	/// movement.
	/// </summary>
	public float leftVerticalInput;
	public float rightVerticalInput;
	
	/// <summary>
	/// Drag distance in screen pixels that the left finger must exceed before any input changes;
	/// inside it, the earlier values stay as they were.
	/// </summary>
	public float moveArea;
	
	private Animator anim;
	
	
	/// <summary>
	/// Chooses which flag set the Run methods touch: the run flags when true, the walk flags when
	/// false.
	/// </summary>
	public bool run;

    /// <summary>
    /// Touch handling runs in JoystickMovement and JoystickRotation, not here. Each frame while
    /// eatCheese is set, one delayed call of each is scheduled 3 seconds later.
    /// </summary>
    private float touchDuration = 0f;
    private Touch touch;
	
	void Start () {
		// The animator is looked up on the same object, so each rat model needs both components.
		anim = GetComponent<Animator>();
	}
	
	 void Awake ()
	{
		instance = this;
	}
	
	void Update () {
	
		if (GameController.Instance.eatCheese) {
			Invoke("JoystickMovement",3f);
			Invoke("JoystickRotation",3f);
		}
	}
		

		/// <summary>
		/// Finger IDs are kept as text, and string.Empty marks a free side; int.TryParse fails on
		/// it, so no touch can match until a finger is claimed.
		/// </summary>
		private string rightFingerID = string.Empty;
		private string leftFingerID = string.Empty;

		/// <summary>
		/// Screen position where the claimed left finger first landed; drag offsets are measured
		/// from here.
		/// </summary>
		private Vector2 leftFirstPosition = Vector2.zero;

		void JoystickMovement ()
		{
			for (int i = 0; i < Input.touchCount; i++) {
				int fingerID = -1;
		
				if (Input.GetTouch (i).phase == TouchPhase.Began) {
					// A new left-half touch claims the stick only while no left finger is held, so
					// a second left finger is ignored.
					if (Input.GetTouch (i).position.x < Screen.width / 2 && leftFingerID == string.Empty) {
						leftFirstPosition = Input.GetTouch (i).position;
						leftFingerID = Input.GetTouch (i).fingerId.ToString ();
					
					}
				
				}
				if (Input.GetTouch (i).phase == TouchPhase.Moved || Input.GetTouch (i).phase == TouchPhase.Stationary) {
					if (Input.GetTouch (i).position.x < Screen.width / 2) {
						if (int.TryParse (leftFingerID, out fingerID)) {
							if (Input.GetTouch (i).fingerId == int.Parse (leftFingerID)) {
								float x = 0;
								x = Input.GetTouch (i).position.x - leftFirstPosition.x;
				
								float z = 0;
								z = Input.GetTouch (i).position.y - leftFirstPosition.y;
								// Horizontal is tested before vertical, so when both offsets pass
								// moveArea only the horizontal input changes. Example with
								// moveArea 50: a drag of x = 80 is clamped to 50, divided back to
								// 1, and gives leftHorizontalInput 0.6.
								if (x > moveArea)
								{
									x = moveArea;
									RunRight ();
									x = x / moveArea;
									leftHorizontalInput = 0.6f * x;
									
								}
								else if (x < -moveArea) {
									x = -moveArea;
									RunLeft ();
									x = x / moveArea;
									leftHorizontalInput = 0.6f * x ;
				
								}
				
								else if (z > moveArea) {
									z = moveArea;
									RunForward ();
									z = z / moveArea;
									leftVerticalInput = 0.9f * z;
									
								}
								else if (z < -moveArea) {
									z = -moveArea;
									RunForward ();
									z = z / moveArea;
									leftVerticalInput = 0.9f * z;
				
								}
				
							}
						}
					}
				}else{

					// Any touch that is not moving or stationary, including a fresh Began or an
					// Ended touch on either half, clears every walk and run flag.
					Idle();
				}
				if (Input.GetTouch (i).phase == TouchPhase.Ended || Input.GetTouch (i).phase == TouchPhase.Canceled) {
					if (int.TryParse (leftFingerID, out fingerID)) {
						// Only the owning finger zeroes both left inputs and frees the slot for
						// the next left-half touch.
						if (Input.GetTouch (i).fingerId == int.Parse (leftFingerID) && leftFingerID != string.Empty) {
							leftVerticalInput = 0.0f;
							leftHorizontalInput = 0.0f;
			
							leftFingerID = string.Empty;
						}
			
					}
				}
			}
		
		}
		private void JoystickRotation ()
		{
			for (int i = 0; i < Input.touchCount; i++) {
				int fingerID = -1;
		
				if (Input.GetTouch (i).phase == TouchPhase.Began) {
					// The right half is claimed only while free, as on the left.
					if (Input.GetTouch (i).position.x > Screen.width / 2 && rightFingerID == string.Empty) {
						rightFingerID = Input.GetTouch (i).fingerId.ToString ();
					}
				}

				if (Input.GetTouch (i).phase == TouchPhase.Moved || Input.GetTouch (i).phase == TouchPhase.Stationary) {
					if (Input.GetTouch (i).position.x > Screen.width / 2) {
						if (int.TryParse (rightFingerID, out fingerID)) {
							if (Input.GetTouch (i).fingerId == int.Parse (rightFingerID)) {
								float x = 0;
								// Lerp starts from 0 with t = deltaTime * 60, and Mathf.Lerp
								// clamps t to 1. At 60 fps or slower the full delta is used; at
								// 120 fps t is 0.5, so a 10 pixel drag gives 5.
								x = Mathf.Lerp(x, Input.GetTouch (i).deltaPosition.y, Time.deltaTime * 60);
				
								float z = 0;
								z = Mathf.Lerp(z, Input.GetTouch (i).deltaPosition.x, Time.deltaTime *60);
								rightVerticalInput = 1f * x;
								rightHorizontalInput = 1f * z;
								
							}
						}
					}
				}
				// Lifting the owning right finger zeroes both right inputs, which stops rotation,
				// and frees the slot.
				if (Input.GetTouch (i).phase == TouchPhase.Ended || Input.GetTouch (i).phase == TouchPhase.Canceled) {
					if (int.TryParse (rightFingerID, out fingerID)) {
						if (Input.GetTouch (i).fingerId == int.Parse (rightFingerID) && rightFingerID != string.Empty)
		
						{
							rightVerticalInput = 0.0f;
							rightHorizontalInput = 0.0f;
			
							rightFingerID = string.Empty;
						}
					}
				}
			}							
		}

		/// <summary>
		/// Sets the forward flag for the current mode and clears that mode's sideways flags; the
		/// other mode's flags are left untouched.
		/// </summary>
		public void RunForward()
		{
				if (run) {
					anim.SetBool("Run",true);

					anim.SetBool("RunRight",false);
					anim.SetBool("RunLeft",false);
				}else{
					anim.SetBool("IsWalking",true);
					anim.SetBool("WalkRight",false);
					anim.SetBool("WalkLeft",false);
				}


		}
		void RunBackward()
		{
				if (run) {
					anim.SetBool("IsWalking",true);

					anim.SetBool("RunRight",false);
					anim.SetBool("RunLeft",false);
				}else{

					anim.SetBool("IsWalking",true);
					anim.SetBool("WalkRight",false);
					anim.SetBool("WalkLeft",false);
				}
		}
		/// <summary>
		/// Clears forward and left for the current mode and sets its right flag.
		/// </summary>
		void RunRight()
		{
				if (run) {
					anim.SetBool("Run",false);

					anim.SetBool("RunRight",true);
					anim.SetBool("RunLeft",false);
				}else{

					anim.SetBool("IsWalking",false);
					anim.SetBool("WalkRight",true);
					anim.SetBool("WalkLeft",false);
				}
		}
		/// <summary>
		/// Mirror of RunRight: forward and right are cleared and the left flag is set.
		/// </summary>
		void RunLeft()
		{
				if (run) {
					anim.SetBool("Run",false);
					anim.SetBool("RunRight",false);
					anim.SetBool("RunLeft",true);
				}else{
	
					anim.SetBool("IsWalking",false);
					anim.SetBool("WalkRight",false);
					anim.SetBool("WalkLeft",true);
				}
		}

		/// <summary>
		/// An active Attack flag is cleared one second later through Stop, while the six movement
		/// flags are cleared at once.
		/// </summary>
		public void Idle()
		{
			if (anim.GetBool("Attack"))
			{
				Invoke("Stop",1);
			}

			anim.SetBool("IsWalking", false);

			anim.SetBool("WalkRight", false);
			anim.SetBool("WalkLeft",false);

			anim.SetBool("Run", false);

			anim.SetBool("RunRight", false);
			anim.SetBool("RunLeft", false);

		}

		void Stop()
		{
			anim.SetBool("Attack",false);
		}
}
