using UnityEngine;

public class AIMove : MonoBehaviour {
	
	private Transform rat;
	private NavMeshAgent nav; 

	// Use this for initialization
	void Start () {
		// Requires an object tagged RatAnim in the scene.
		rat = GameObject.FindGameObjectWithTag ("RatAnim").transform;
		nav = GetComponent<NavMeshAgent> ();
		
	}
	
	// Update is called once per frame
	void Update () {
		// Re-aims the agent at the rat every frame.
		nav.SetDestination (rat.position);

		
	}
}
