/*
 * Activates the rat model saved in Rat_Selected. Each frame it moves the CharacterController and
 * turns the body from that model's JoystickCS values, and pulls it down by gravity. Movement stops
 * while that model's animator has IsDead set.
 */
using UnityEngine;

public class PlayerCS : MonoBehaviour {

	private static PlayerCS instance;

	public static PlayerCS Instance {
		get {
			return instance;
		}
	}
	
		
	public AudioSource audSource;
	public AudioSource audbackGround;
	
	public float speed = 0.0f;
	public float gravity = 0.0f;

	public GameObject rat;
	public GameObject whiteRat;
	public GameObject hairlessRat;
	public GameObject diseasedRat;
	public GameObject cartoonRat;
	
	
	private Vector3 moveDirection = Vector3.zero;
	
	private JoystickCS joyStickTouch;
		private Animator anim;


		public GameObject joyStick;

	 void Awake ()
	{
		instance = this;

		// A saved 0 mutes the source; otherwise each source keeps its own mute setting.
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			audSource.mute = true;
		}
		if (PlayerPrefs.GetInt ("Background") == 0) {
			audbackGround.mute = true;
		}
		
	}
	void Start()
	{
		int mouse = PlayerPrefs.GetInt ("Rat_Selected");
		// Case numbers match the MouseSelection indexes; any other value leaves joyStick as it was
		// set in the inspector.
		switch(mouse)
		{
		case 1:
			rat.SetActive(true);
			joyStick = rat;
			break;
		case 2:
			whiteRat.SetActive(true);
			joyStick = whiteRat;
			break;
		case 3:
			cartoonRat.SetActive(true);
			joyStick = cartoonRat;
			break;
		case 4:
			hairlessRat.SetActive(true);
			joyStick = hairlessRat;
			break;
		case 5:
			diseasedRat.SetActive(true);
			joyStick = diseasedRat;
			break;
		}

		joyStickTouch = joyStick.GetComponent<JoystickCS>();
		anim = joyStick.GetComponent<Animator> ();
	}

    void Update()
    {
		CharacterController controller = GetComponent<CharacterController>();



		// Input sets the direction only on the ground, so in the air the horizontal velocity is
		// kept while gravity keeps adding to it. Example: speed 5 with leftVerticalInput 0.9 gives
		// 4.5 units per second forward.
		if (controller.isGrounded) 
		{
			moveDirection = new Vector3 (joyStickTouch.leftHorizontalInput, 0, joyStickTouch.leftVerticalInput);

			moveDirection = transform.TransformDirection (moveDirection);
			moveDirection *= speed;
		}
		
		// With gravity 20 at 50 fps, y drops by 0.4 per frame until the next grounded frame
		// rebuilds the vector.
		moveDirection.y -= gravity * Time.deltaTime;

		if (anim.GetBool ("IsDead") == true) {
			
		
			transform.Rotate (0, 0, 0);	
			controller.Move(Vector3.zero);
		} else {
			// rightHorizontalInput is applied as degrees per frame, not per second.
			transform.Rotate (0, joyStickTouch.rightHorizontalInput, 0);
			controller.Move (moveDirection * Time.deltaTime);
		}
		
	}
}
