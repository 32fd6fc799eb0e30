/*
 * Static delegates let other code register callbacks that Unity animation events fire through
 * these public methods. The best-score and pick-pencil methods clear their handler after one call,
 * so it must be set again before the next animation. animationComplete leaves its handler in
 * place.
 */
using UnityEngine;

public class AnimationCallbackHandler : MonoBehaviour
{
	public delegate void animationDelegate();
	public static animationDelegate mAnimationEventHandler;
	public static animationDelegate mAnimationEventHandlerForPickAlert;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void animationComplete(int aNumber)
	{
		if (mAnimationEventHandler != null)
		{
			mAnimationEventHandler();
		}
	}

	public void animationCompleteGotBestScore()
	{
		if (mAnimationEventHandler != null)
		{
			mAnimationEventHandler();
			mAnimationEventHandler = null;
		}
	}

	public void animationCompletePickPencil()
	{
		if (mAnimationEventHandlerForPickAlert != null)
		{
			mAnimationEventHandlerForPickAlert();
			mAnimationEventHandlerForPickAlert = null;
		}
	}

	
}
