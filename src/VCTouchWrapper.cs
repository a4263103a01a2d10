/*
 * Mutable copy of a Touch that can be refilled with Set or cleared with Reset, so the same
 * instance can be reused. The default constructor gives an inactive touch with fingerId -1. The
 * Vector2 constructor gives a visited touch with fingerId 0 in phase Began at that point. Active
 * is true only for Began, Moved and Stationary.
 */
using UnityEngine;

public class VCTouchWrapper
{
	public int fingerId;

	public TouchPhase phase;
	
	public Vector2 position;
	public Vector2 deltaPosition;
	
	public bool visited;
	public bool debugTouch;
	
	public VCTouchWrapper ()
	{
		this.visited = false;
		this.position = default(Vector2);
		this.deltaPosition = default(Vector2);
		this.phase = TouchPhase.Canceled;
		this.fingerId = -1;
	}
	
	public VCTouchWrapper (Vector2 position)
	{
		this.visited = true;
		this.position = position;
		this.deltaPosition = default(Vector2);
		this.fingerId = 0;
		this.phase = TouchPhase.Began;
	}
	
	public VCTouchWrapper (Touch touch)
	{
		this.Set(touch);
	}

	public void Reset()
	{
		this.visited = false;
		this.position = Vector2.zero;
		this.deltaPosition = Vector2.zero;
		// Reset leaves the touch in phase Ended, so Active becomes false. The default constructor
		// uses Canceled instead.
		this.phase = TouchPhase.Ended;
		this.fingerId = -1;
		this.debugTouch = false;
	}
	
	public bool Active
	{
		get { 
			return (this.phase == TouchPhase.Began || this.phase == TouchPhase.Moved ||this.phase == TouchPhase.Stationary);
		}
	}
	
	/// <summary>
	/// Set leaves debugTouch unchanged. Only Reset clears it.
	/// </summary>
	public void Set(Touch touch)
	{
		this.visited = true;
		this.position = touch.position;
		this.deltaPosition = touch.deltaPosition;
		this.phase = touch.phase;
		this.fingerId = touch.fingerId;
	}
}
