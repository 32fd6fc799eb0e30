/*
 * Plays one serialized clip through the object's AudioSource, gated by the global sound flag.
 * Awake assigns the clip only if sound is enabled then, PlaySound checks the flag again, and
 * StopSound always stops.
 */
using UnityEngine;

public class menuSound : MonoBehaviour
{
    [SerializeField]
    private AudioClip _Sound;
    // Use this for initialization
    
    void Awake()
    {
        if (GameModel._isSoundEnabled)
        {
            GetComponent<AudioSource>().clip = _Sound;
        }
    }

    public void PlaySound()
    {
        if (GameModel._isSoundEnabled)
        {
            GetComponent<AudioSource>().Play();
        }
    }

    public void StopSound()
    {
        GetComponent<AudioSource>().Stop();
    }



    // Update is called once per frame
    void Update()
    {

    }
}
