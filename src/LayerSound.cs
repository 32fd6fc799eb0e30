/*
 * Plays menu sound effects from a serialized clip array on this object's single AudioSource, and
 * keeps the object across scene loads. Playback happens only while GameModel._isSoundEnabled is
 * true.
 */
using System.Runtime;
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;

public class LayerSound : MonoBehaviour
{
	[SerializeField] AudioClip []_Sound;
	// Use this for initialization
	void Start()
	{
		DontDestroyOnLoad(this.gameObject);
	}

	public void PlaySound(int ai)
	{
		if(GameModel._isSoundEnabled)
		{
			Debug.Log("play sound in menu");
			AudioSource audio = this.GetComponent<AudioSource>();
			// ai indexes _Sound directly, so an index outside the array throws. Assigning the clip
			// replaces whatever the source was playing.
			audio.clip = _Sound[ai];
			this.GetComponent<AudioSource>().Play();
		}
	}

	public void PlaySound(int ai, float aVolume)
	{
		if(GameModel._isSoundEnabled)
		{
			Debug.Log("play sound in menu");

			AudioSource audio = this.GetComponent<AudioSource>();
			// The volume stays set on the AudioSource, so later calls of the one-argument overload
			// also play at this level.
			audio.volume = aVolume;
			audio.clip = _Sound[ai];
			this.GetComponent<AudioSource>().Play();
		}
	}
	
	public bool IsAudioPlaying 
	{
		get
		{
			return this.GetComponent<AudioSource>().isPlaying;
		}
	}
	public void StopSound()
	{
		// Stops playback regardless of the sound setting.
		this.GetComponent<AudioSource>().Stop();
	}
	// Update is called once per frame
	void Update()
	{
	
	}
}
