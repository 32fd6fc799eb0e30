using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the flag for the current language on the "LanguageSelector" button.
/// </summary>
public class setCountryFlag : MonoBehaviour
{

    // Use this for initialization
    void Start () 
    {
        Texture2D backgroundtexture = Resources.Load("mainMenu/" + LanguageLoader.getCountryName()) as Texture2D;
        GameObject.Find("LanguageSelector").GetComponent<Image>().sprite = Sprite.Create(backgroundtexture, new Rect(0, 0, backgroundtexture.width, backgroundtexture.height), new Vector2(0.5f, 0.5f));
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
