/*
 * Drives a patrolling cat that switches to chasing the player's rat with a NavMeshAgent. Start
 * picks the active rat and its GameController through FindRats and sets up the first patrol leg.
 * Each Update measures the distance to the rat and reads the score. A score of at least the scene
 * index, or a distance of 2 or less, turns on detection and starts the flashing attack image.
 * Until then, or once the agent is disabled, Patrolling lerps the cat along the endpoints array.
 */
using UnityEngine;
using UnityEngine.UI;

public class CatAI : MonoBehaviour {

	public float speed =1.0F;
	public Transform startMarker;
	public bool walk = true;
	public float distMouseCat = 0.0F;
	public bool run = false;
	
	
	/// <summary>
	/// startTime, journeyLength, start and end describe the current patrol leg, and Patrolling
	/// restarts them at each arrival.
	/// </summary>
	private float startTime;
	private float journeyLength;
	private Transform start;
	private Transform end ; 
	private Transform swap ;
	/// <summary>
	/// Toggled by catAppear, so the image alternates between shown and hidden.
	/// </summary>
	private bool blip = true;
	

	
	private Transform rat;
	public bool detect = false;
	private NavMeshAgent nav;
	private int score ;
	public GameObject blackrat;
	public GameObject whiteRat;
	public GameObject hairlessRat;
	public GameObject diseasedRat;
	public GameObject cartoonRat;
	
	private GameController gC;
	public Image catAttack;
	/// <summary>
	/// Guards the two InvokeRepeating calls so the flashing is scheduled at most once.
	/// </summary>
	private bool callInvoke = false;
	
	void Start () {
		FindRats ();
		nav = GetComponent<NavMeshAgent> ();
		startTime = Time.time;
		start = startMarker;
		end = endpoints[i];
		// Unlike GameController's index, this value has no 1 subtracted; detection compares the
		// score against it.
		Index = Application.loadedLevel;
		transform.LookAt(start.position);
				
	}
	int i = 0;
	public Transform[] endpoints;
	
	private int Index;
	// Move to the target end position.
	void Update () {
	
		distMouseCat = Vector3.Distance (rat.position, transform.position);

		if (walk) {
						animation.Play ("cat_walking");
		} else if (run) {
						animation.Play ("cat_running");
				}
		if (gC != null) {
						 score = gC.getScore ();
				}
  		// Once met, this sets detect for good; nothing shown clears it.
  		if ((score >= Index || distMouseCat <= 2)) {
			if(!callInvoke){
				detect = true;
				run = true;
				walk = false;
				InvokeRepeating("catAppear", 0, 0.4F);
				callInvoke = true;
			}
				} 
		
		
		// GameController disables the agent when the cat reaches the rat, which sends the cat back
		// to Patrolling.
		if (detect && nav.enabled == true) {
			if(!callInvoke){
				InvokeRepeating("catAppear", 0, 0.4F);
				callInvoke = true;
			}
		
			nav.SetDestination (rat.position);
		
		
				}
		else {
			
			Patrolling();
				}
		
		
	} 

	/// <summary>
	/// Runs every 0.4 s, so the image is shown for 0.4 s and hidden for 0.4 s.
	/// </summary>
	void catAppear(){
		if(blip){
			catAttack.gameObject.SetActive(true);
			blip = false;
		}
		else{
			catAttack.gameObject.SetActive(false);
			blip = true;
		}
	}
	
	void Patrolling(){
		
		
		// Distance moved = time * speed.
		float distCover = (Time.time - startTime) * speed;
		
		// Fraction of journey completed = current distance divided by total distance.
		journeyLength = Vector3.Distance(start.position, end.position);
		// Example: a 10-unit leg at speed 1 gives 0.4 after 4 s. Vector3.Lerp clamps the fraction
		// at 1, so after 10 s the position equals the end marker.
		float fracJourney = distCover / journeyLength;
		
		// Set our position as a fraction of the distance between the markers.
		transform.position = Vector3.Lerp(start.position, end.position, fracJourney);
		
		if (transform.position == endpoints [i].position) {
			
			// The counter is reset to 0 only when the point just reached is also the startMarker
			// position.
			i++;
			if(transform.position == startMarker.position){
				i=0;
			}
			
			transform.LookAt(endpoints[i]);
			startTime = Time.time;
			start = end;
			
			end = endpoints[i];
		}
	}
	
	
		/// <summary>
		/// The first active rat wins. If none is active, rat and gC keep their previous values.
		/// </summary>
		public void FindRats()
		{
		if (blackrat.activeSelf) 
		{
				rat = blackrat.transform;
			gC = blackrat.GetComponent<GameController>();
		}	
		else if (whiteRat.activeSelf) 
		{
				rat =whiteRat.transform; 
			gC = whiteRat.GetComponent<GameController>();
		}	
		else if (hairlessRat.activeSelf) 
		{
				rat = hairlessRat.transform; 
			gC = hairlessRat.GetComponent<GameController>();
		}
		else if (diseasedRat.activeSelf) 
		{
				rat = diseasedRat.transform; 
			gC = diseasedRat.GetComponent<GameController>();
		}
		else if (cartoonRat.activeSelf) 
		{
			rat = cartoonRat.transform; 
			gC = cartoonRat.GetComponent<GameController>();
		}
	}
}
