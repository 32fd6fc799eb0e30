/*
 * Plays clips from a serialized array on this object's AudioSource, but only while
 * GameModel._isSoundEnabled is true, and keeps the object alive across scene loads.
 * PlaySoundWithCallback raises mEventOfAudioPlayer after a fixed delay through a coroutine. It
 * does this whether or not sound is enabled, so listeners continue even when muted.
 */
using System.Collections;
using UnityEngine;
using System;
using UnityEngine.SceneManagement;

public class AudioPlayer: MonoBehaviour {

	public delegate void audioCompleted();
	public event audioCompleted mEventOfAudioPlayer;

	[SerializeField]
	private AudioClip[] _Sound;
	// Use this for initialization
	void Start () {
		
		DontDestroyOnLoad (this.gameObject);
	}
	/// <summary>
	/// ai indexes _Sound, so a value outside the array length throws.
	/// </summary>
	public void PlaySound(int ai)
	{
		if(GameModel._isSoundEnabled)
		{


			GetComponent<AudioSource>().clip=_Sound[ai];
			GetComponent<AudioSource>().loop=false;
			GetComponent<AudioSource>().volume=1f;
			GetComponent<AudioSource>().Play();
		}
	}
	public void PlaySound(int ai,float aVolume)
	{
		if(GameModel._isSoundEnabled)
		{
			Debug.Log ("play sound in menu");

			GetComponent<AudioSource>().clip=_Sound[ai];
			GetComponent<AudioSource>().loop=false;
			GetComponent<AudioSource>().volume=aVolume;
			GetComponent<AudioSource>().Play();
		}
	}
	public void PlaySoundInLoop(int ai,float aVolume)
	{
		if(GameModel._isSoundEnabled)
		{
			Debug.Log ("play sound in menu");

			GetComponent<AudioSource>().clip=_Sound[ai];
			GetComponent<AudioSource>().loop=false;
			GetComponent<AudioSource>().volume=aVolume;
			GetComponent<AudioSource>().loop=true;
			GetComponent<AudioSource>().Play();
		}
	}
	public void PlaySoundWithCallback(int ai,float aVolume)
	{
		if(GameModel._isSoundEnabled)
		{
			GetComponent<AudioSource>().clip=_Sound[ai];
			GetComponent<AudioSource>().loop=false;
			GetComponent<AudioSource>().volume=aVolume;
			GetComponent<AudioSource>().Play();

			// Both branches start the same 0.4 second wait; the clip's real length is not used.
			StartCoroutine(StartMethod(0.4f));
		}
		else
		{
			StartCoroutine(StartMethod(0.4f));
		}

	}
	/// <summary>
	/// Waits the given seconds, then raises the event only if someone has subscribed.
	/// </summary>
	IEnumerator StartMethod(float clipLength) 
	{
		yield return new WaitForSeconds(clipLength);

		if (mEventOfAudioPlayer != null)
		{
			mEventOfAudioPlayer();
		}
	}
	/// <summary>
	/// Reads the AudioSource each time, so it reflects the current playback state.
	/// </summary>
	public bool IsAudioPlaying {
		get{ return GetComponent<AudioSource>().isPlaying;}
	}
	/// <summary>
	/// Any exception from the stop, such as a missing AudioSource, is swallowed.
	/// </summary>
	public void StopSound()
	{
		try
		{
			GetComponent<AudioSource>().Stop();
		}
		catch(Exception)
		{
			
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
