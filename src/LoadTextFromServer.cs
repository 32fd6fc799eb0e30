/*
 * Fetches text over WWW in a coroutine hosted by the given MonoBehaviour and delivers it to up to
 * two one-shot events. The events and the host are single fields, so overlapping requests share
 * the same subscribers, and whichever request finishes first consumes them.
 */
using UnityEngine;
using System.Collections;

public class LoadTextFromServer
{
	public delegate void TextLoaderDelegate(string aData);
	public event TextLoaderDelegate _mTextLoaderEvent;
	public event TextLoaderDelegate _mTextLoaderEvent2;
	public MonoBehaviour mMonoBehaviour;
	private bool mGetFailureCallback = true;
	void Start ()
	{
	}
	
	public void StartTextLoading (string aUrl, MonoBehaviour aObject)
	{
		mMonoBehaviour = aObject;
		WWW www = new WWW (aUrl);		
		aObject.StartCoroutine (WaitForRequest (www));
	}
	
	public void StartTextLoadingWithoutEvent (string aUrl, MonoBehaviour aObject)
	{
		// Clears both events, so the response is discarded unless a handler subscribes before it
		// arrives.
		_mTextLoaderEvent = null;
		_mTextLoaderEvent2 = null;
		mMonoBehaviour = aObject;
		WWW www = new WWW (aUrl);		
		aObject.StartCoroutine (WaitForRequest (www));
	}
	
	public void StartTextLoading (string aUrl, MonoBehaviour aObject, bool aGetFailureCallback)
	{
		// The flag persists in the field, so later calls through the other overloads keep this
		// setting.
		mGetFailureCallback = aGetFailureCallback;
		mMonoBehaviour = aObject;
		WWW www = new WWW (aUrl);		
		aObject.StartCoroutine (WaitForRequest (www));
	}
    
	private IEnumerator WaitForRequest (WWW www)
	{	
		yield return www;
		if (www.error == null) {
			if (_mTextLoaderEvent != null) {
				_mTextLoaderEvent (www.text);
				_mTextLoaderEvent = null;
			}
			if (_mTextLoaderEvent2 != null) {
				_mTextLoaderEvent2 (www.text);
				_mTextLoaderEvent2 = null;
			}
		} else if (mGetFailureCallback) {

			// On failure only _mTextLoaderEvent gets the string "exception", and neither event is
			// cleared.
			if(_mTextLoaderEvent != null)
			_mTextLoaderEvent ("exception");
		}
		www.Dispose();
		mMonoBehaviour.StopCoroutine ("WaitForRequest");
	}
    
}
