/*
 * Keeps one help canvas in a static field and fills its four game-mode panels with translated text
 * when it is shown. Start registers the first instance's object and hides it. showHelp reveals it
 * and writes text looked up by LanguageLoader keys, and cancelHelpDialog hides it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpCanvasHandler : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{
		// Only the first instance to start is kept; later instances leave the stored object and
		// their own visibility alone.
		if (mHelpCanvasHandler == null)
		{
			mHelpCanvasHandler = gameObject;
			mHelpCanvasHandler.SetActive(false);
		}
	}

	public static GameObject mHelpCanvasHandler = null;
	/// <summary>
	/// Needs Start to have run, since mHelpCanvasHandler is null until then.
	/// </summary>
	public static void cancelHelpDialog()
	{
		mHelpCanvasHandler.SetActive(false);
	}

	public static GameObject getInstance()
	{
		return mHelpCanvasHandler;
	}

	public static void showHelp()
	{
		// Activating first matters when the mode panels sit under this object, because
		// GameObject.Find skips inactive objects.
		mHelpCanvasHandler.SetActive(true);
		
		// In each panel the first Text in child order gets the help text and the second gets the
		// mode title.
		GameObject.Find("classicMode").GetComponentsInChildren<Text>()[0].text = LanguageLoader.get_translation_by_key(LanguageLoader.classic_help);
		GameObject.Find("classicMode").GetComponentsInChildren<Text>()[1].text = LanguageLoader.get_translation_by_key(LanguageLoader.classic);
		
		GameObject.Find("timeMode").GetComponentsInChildren<Text>()[0].text = LanguageLoader.get_translation_by_key(LanguageLoader.time_help);
		GameObject.Find("timeMode").GetComponentsInChildren<Text>()[1].text = LanguageLoader.get_translation_by_key(LanguageLoader.time);
		
		GameObject.Find("infinityMode").GetComponentsInChildren<Text>()[0].text = LanguageLoader.get_translation_by_key(LanguageLoader.infinity_help);
		GameObject.Find("infinityMode").GetComponentsInChildren<Text>()[1].text = LanguageLoader.get_translation_by_key(LanguageLoader.infinity);
		
		GameObject.Find("colorMode").GetComponentsInChildren<Text>()[0].text = LanguageLoader.get_translation_by_key(LanguageLoader.color_help);
		GameObject.Find("colorMode").GetComponentsInChildren<Text>()[1].text = LanguageLoader.get_translation_by_key(LanguageLoader.color);
		
	}

	void Update()
	{
	
	}
}
