using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills the exit dialog texts in the current language when it starts.
/// </summary>
public class LoadExitUiData : MonoBehaviour
{

	// Use this for initialization
	void Start () 
    { 
        GameObject.Find("GamePauseTitle").GetComponentInChildren<Text>().text =LanguageLoader.get_translation_by_key("exit_game");
        GameObject.Find("exitPopupTextItem").GetComponentInChildren<Text>().text =LanguageLoader.get_translation_by_key("do_you_want_to_exit");
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
