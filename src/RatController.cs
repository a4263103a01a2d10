/*
 * Moves a Rigidbody rat from the Horizontal and Vertical input axes during physics steps, and sets
 * IsWalking while either axis is non-zero.
 */
using UnityEngine;

public class RatController : MonoBehaviour {

	public float speed = 0.3f;
	
	private Vector3 movement;
	private Animator anim;
	private Rigidbody ratRigidbody;

	void Awake()
	{
		anim = GetComponent<Animator> ();
		ratRigidbody = GetComponent<Rigidbody> ();
	}

	void FixedUpdate()
	{
		float h = Input.GetAxisRaw ("Horizontal");
		float v = Input.GetAxisRaw ("Vertical");

		Move (h, v);
		Animating (h, v);
	}

	void Move (float h,float v)
	{
		// Both axes are negated, so positive input moves toward negative world X and Z;
		// normalising keeps diagonal moves at the same speed as straight ones.
		movement.Set (-h, 0, -v);
		// Example: speed 0.3 with a 0.02 fixed step moves 0.006 units per step.
		movement = movement.normalized * speed * Time.deltaTime;

		ratRigidbody.MovePosition (transform.position + movement);
	}
	void Animating(float h,float v)
	{
		bool walking = h != 0f || v != 0f;
		anim.SetBool ("IsWalking", walking);

	}
}
