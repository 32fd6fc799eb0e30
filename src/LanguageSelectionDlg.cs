/*
 * Keeps one shared reference to the language dialog and turns a button choice into a stored
 * language. Start caches the dialog by name and hides it. showCountryListDialog opens the dialog
 * and colours the saved choice blue. languageSelected writes the chosen language to LanguageLoader
 * and PlayerPrefs, swaps the flag image and reloads the translations. The static field is filled
 * only by the first Start that finds it null, so the static methods rely on that Start having run.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class LanguageSelectionDlg : MonoBehaviour
{
    public static GameObject mLanguageSelectionDlg = null;

    void Start()
    {
        // GameObject.Find returns only active objects, so the dialog must be active in the scene
        // when this runs; it is then hidden and later shown through the cached reference.
        if (mLanguageSelectionDlg == null)
        {
            mLanguageSelectionDlg = GameObject.Find("LanguageSelectDialog");
            mLanguageSelectionDlg.SetActive(false);
        }
    }

    public static GameObject getInstance()
    {
        return mLanguageSelectionDlg;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public static void cancelDialog()
    {
        try
        {
            // If the reference is missing, the exception is caught here and the call does nothing.
            mLanguageSelectionDlg.SetActive(false);
        }
        catch (Exception lException)
        {

        }
    }

    /// <summary>
    /// Same behaviour as cancelDialog, as an instance method.
    /// </summary>
    public void cancelDialogFromDialog()
    {
        try
        {
            mLanguageSelectionDlg.SetActive(false);
        }
        catch (Exception lException)
        {

        }
    }

    public static void showCountryListDialog()
    {
        // The dialog is activated before the lookup below, which, like every GameObject.Find,
        // finds only active objects.
        mLanguageSelectionDlg.SetActive(true);
        // GetComponentsInChildren returns the buttons in hierarchy order, so index x is the
        // button's position in the panel.
        Button[] languageListButtons = GameObject.Find("LanguagePanelContent").GetComponentsInChildren<Button>();
        for (int x = 0; x < languageListButtons.Length; x++)
        {
            // "LangIndex" is 1-based while buttons are 0-based. The default, English, highlights
            // the first button.
            if (x == PlayerPrefs.GetInt("LangIndex",LanguageLoader.ENGLISH) -1)
            {
                languageListButtons[x].GetComponentInChildren<Text>().color = Color.blue;
            } 
            else
            {
                languageListButtons[x].GetComponentInChildren<Text>().color = Color.black;
            }
        }
    }

    public void languageSelected(int aLanguage)
    { 
        
        // Converts the 0-based button index to the 1-based value compared with the LanguageLoader
        // constants; for example, button 2 becomes 3.
        aLanguage++;
        switch (aLanguage)
        {
            case LanguageLoader.ENGLISH:
                LanguageLoader.mCurrentLanguage = LanguageLoader.ENGLISH_text;
                break;
            case LanguageLoader.FRENCH:
                LanguageLoader.mCurrentLanguage = LanguageLoader.FRENCH_text;
                break;
            case LanguageLoader.DUTCH:
                LanguageLoader.mCurrentLanguage = LanguageLoader.DUTCH_text;
                break;
            case LanguageLoader.PORTUGUESE:
                LanguageLoader.mCurrentLanguage = LanguageLoader.PORTUGUESE_text;
                break;
            case LanguageLoader.SPANISH:
                LanguageLoader.mCurrentLanguage = LanguageLoader.SPANISH_text;
                break;
            case LanguageLoader.POLISH:
                LanguageLoader.mCurrentLanguage = LanguageLoader.POLISH_text;
                break;
            case LanguageLoader.RUSSIAN:
                LanguageLoader.mCurrentLanguage = LanguageLoader.RUSSIAN_text;
                break;
            case LanguageLoader.GERMAN:
                LanguageLoader.mCurrentLanguage = LanguageLoader.GERMAN_text;
                break;
            case LanguageLoader.ROMANIAN:
                LanguageLoader.mCurrentLanguage = LanguageLoader.ROMANIAN_text;
                break;
            case LanguageLoader.TURKISH:
                LanguageLoader.mCurrentLanguage = LanguageLoader.TURKISH_text;
                break;
            case LanguageLoader.DANISH:
                LanguageLoader.mCurrentLanguage = LanguageLoader.DANISH_text;
                break;
            // After the increment, 98 and 100 (inputs 97 and 99) leave without saving anything. 99
            // (input 98) breaks out and saves the language that is already current, as does any
            // value matching no case, which is still stored as LangIndex.
            case 98:
                return;
                
            case 99:
                break;
            case 100:
                return;

        }
        // Written from mCurrentLanguage as it stands after the switch, so showCountryListDialog
        // later highlights button LangIndex - 1.
        PlayerPrefs.SetString("language_selected", LanguageLoader.mCurrentLanguage);
        PlayerPrefs.SetInt("LangIndex", aLanguage);
        // The flag image name comes from LanguageLoader.getCountryName, called only after
        // mCurrentLanguage was set above.
        Texture2D backgroundtexture = Resources.Load("mainMenu/"+LanguageLoader.getCountryName()) as Texture2D;
        GameObject.Find("LanguageSelector").GetComponent<Image>().sprite = Sprite.Create(backgroundtexture, new Rect(0, 0, backgroundtexture.width, backgroundtexture.height), new Vector2(0.5f, 0.5f));
        // The loaded flag is cleared and the dialog hidden before
        // LoadInternationalizationLanguage2 is called.
        LanguageLoader.mIsLangLoaded = false;
        mLanguageSelectionDlg.SetActive(false);        
        LanguageLoader.LoadInternationalizationLanguage2();
    }
}
