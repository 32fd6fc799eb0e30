/*
 * Shows a promotional image on the exit dialog and handles that dialog's buttons. Start and
 * refreshAdsDialog both turn a texture into a sprite on the object tagged ExitGameAdsTag. The
 * texture comes from the TextureLoader found by tag, and a bundled resource is used when that
 * gives null. cancelExit restarts the looped menu sound, asks the loader to reload, and hides the
 * exit dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class HandleExitAds : MonoBehaviour
{
    public static GameObject mExitPopup = null;
    public static bool mIsSoundPopupShown = false;
   
    // Use this for initialization
	void Start () 
    {
        GameObject lExitTexture = GameObject.FindGameObjectWithTag("ExitGameAdsTag");
        Image lExitImage = lExitTexture.GetComponent<Image>();
        TextureLoader lLoader = GameObject.FindGameObjectWithTag("ElnonorPopupAdsTag").GetComponent<TextureLoader>();
        // Subscribing before reading the current texture means a load that finishes afterwards
        // still reaches refreshAdsDialog and replaces the image.
        lLoader.mTextureLoadEvent += refreshAdsDialog;
        Texture2D backgroundtexture = lLoader.GetElnonorAdvertisemetTexture();
        if (backgroundtexture == null)
        {
            backgroundtexture = Resources.Load("ElnonorAdsDialog/promo3", typeof(Texture2D)) as Texture2D;
        }
        // The rect spans the whole texture, and the pivot (0.5, 0.5) centres the sprite.
        lExitImage.sprite = Sprite.Create(backgroundtexture, new Rect(0, 0, backgroundtexture.width, backgroundtexture.height), new Vector2(0.5f, 0.5f));
	}

    public void handleAdsClick() 
    {
        GameObject.FindGameObjectWithTag("ElnonorPopupAdsTag").GetComponent<TextureLoader>().OpenUrlOnClick();
    }

    /// <summary>
    /// The load-event handler that Start subscribes once.
    /// </summary>
    public void refreshAdsDialog(Texture2D aTexture) 
    {
        GameObject lExitTexture = GameObject.FindGameObjectWithTag("ExitGameAdsTag");
        Image lExitImage = lExitTexture.GetComponent<Image>();
        Texture2D backgroundtexture = aTexture;
        if (backgroundtexture == null)
        {
            backgroundtexture = Resources.Load("ElnonorAdsDialog/promo3", typeof(Texture2D)) as Texture2D;
        }
        lExitImage.sprite = Sprite.Create(backgroundtexture, new Rect(0, 0, backgroundtexture.width, backgroundtexture.height), new Vector2(0.5f, 0.5f));
    }
	
    // Update is called once per frame
    void Update()
    { 
      
    }

    public void exitgame()
    {
        AlertHandlerPlugin.GetInstance().ExitAppp();
    }

    public void cancelExit()
    {
        MainMenuHandler.PlaySoundFunction1(0, true, 1.0f);
        GameObject.FindGameObjectWithTag("ElnonorPopupAdsTag").GetComponent<TextureLoader>().reloadTexture();
        SetTextureOnAds.mExitAdsHandler.SetActive(false);
    }
}
