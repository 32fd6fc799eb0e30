/*
 * Drives the buy button. Start requests a remote image for the app's package and hides the button
 * if the app is already paid. The loader's callback keeps that image or falls back to a bundled
 * one, and changeSprite cuts one of two sprites from the kept texture.
 */
using UnityEngine;
using UnityEngine.UI;
public class HandleBuyButton : MonoBehaviour
{
	LoadImageFromServer mImageLoader;
	private string url = "http://ads.example/full_file_ads/";
	// Use this for initialization
	void Start()
	{
		GameObject buy_button = GameObject.Find("buy_button");

		mImageLoader = new LoadImageFromServer();
		mImageLoader._mTextureLoaderEvent += textureLoaded;

		mImageLoader.LoadImage(url + AlertHandlerPlugin.GetInstance().GetPackageName() + "/buy.png", this, new Vector2(0.5f, 0.5f));
		if (StartAdsHandler.IsFilePaid())
		{
			buy_button.SetActive(false);
		}
	}

	public void textureLoaded(Texture2D aTexture)
	{
		// A null texture, or one 30 pixels wide or less, is replaced by the bundled resource.
		if (aTexture != null && aTexture.width > 30) {
			mLoadedTexture = aTexture;
		} else {
			mLoadedTexture = Resources.Load("ElnonorAdsDialog/buy1", typeof(Texture2D)) as Texture2D;
		}
	}
	Texture2D mLoadedTexture;
	// Update is called once per frame
	void Update()
	{
	}
	public void changeSprite(int aIndex)
	{
		// Until the loader callback has run, this method does nothing.
		if (mLoadedTexture != null)
		{
			GameObject buy_button = GameObject.Find("buy_button");
			Image img = buy_button.GetComponentInChildren<Image>();
			Texture2D texture = mLoadedTexture;
			Debug.Log("Width "+texture.width);
			// Both sprites are 75 pixels narrower than the texture: for a 300-wide texture, index
			// 0 spans x 0 to 225 and any other index spans 75 to 300.
			if (aIndex == 0)
			{
				if (img != null)
				{
					img.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width - 75, texture.height), new Vector2(0.5f, 0.5f));
				}
			}
			else
			{
				if (img != null)
				{
					img.sprite = Sprite.Create(texture, new Rect(75, 0, texture.width - 75, texture.height), new Vector2(0.5f, 0.5f));
				}
			}
		}
	}
	public void openPage()
	{
		AlertHandlerPlugin.GetInstance().OpenUrl(AlertHandlerPlugin.GetInstance().GetPackageName()+"full");
	}
}
