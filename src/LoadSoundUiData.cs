using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills the sound dialog texts in the current language when it starts.
/// </summary>
public class LoadSoundUiData : MonoBehaviour
{

	// Use this for initialization
	void Start () 
    {
        GameObject.Find("SoundPopuTitleText").GetComponentInChildren<Text>().text = LanguageLoader.get_translation_by_key("sound_option");
        GameObject.Find("soundAlertText").GetComponentInChildren<Text>().text = LanguageLoader.get_translation_by_key("enable_sound");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
