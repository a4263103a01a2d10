using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Input passes only while the animator's base layer is in the "Open" state; any other state blocks
/// clicks and raycasts.
/// </summary>
public class Menu : MonoBehaviour
{
	//Get a conveieant access to the Animator component
	Animator _animator;
	CanvasGroup _canvasGroup;
	
	//Public Property - isOpen
	public bool isOpen
	{
		get
		{
			return _animator.GetBool ("isOpen");
		}
		set
		{
            // "isOpen" must match a bool parameter on the Animator Controller.
            _animator.SetBool("isOpen", value);
		}
	}
	
	public void Awake()
	{
		_animator = GetComponent <Animator>();
		_canvasGroup = GetComponent <CanvasGroup>();
	}
	
	//For every frame
	public void Update()
	{
		//Get the current state that the animator is animating
		AnimatorStateInfo currentState = _animator.GetCurrentAnimatorStateInfo (0);
		
		//If the animator is in the Open state
		if(currentState.IsName ("Open"))
		{
			//and allow inpute to go through it
			_canvasGroup.interactable = _canvasGroup.blocksRaycasts = true;
		}
		else
			//else if anmator is not on it disbale
			_canvasGroup.interactable = _canvasGroup.blocksRaycasts = false;
		
	}

	

}
