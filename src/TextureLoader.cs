/*
 * Keeps one persistent loader that fetches a list of promotion package names and downloads an
 * image for one of them. Start downloads only once per process, and only when the build name lacks
 * "full" and the file is not paid; otherwise the bundled paid texture stays loaded.
 * StartLoadingAds waits for parsing, wraps the saved index, then waits for the image. The image
 * goes onto "Advertisement" when present and is also read through the getter. reloadTexture moves
 * to the next entry and saves the index, and OpenUrlOnClick opens the current entry or a fixed
 * fallback.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public class TextureLoader : MonoBehaviour
{
	public delegate void TextureLoaded(Texture2D aTexture);

	/// <summary>
	/// Static, so a loader created by a later scene skips the download that an earlier one already
	/// started.
	/// </summary>
	public static bool mIsExecuteStart = false;

	public static bool mIsExecuteComplete;

	public Texture2D mLoadedTexture;

	private const string ADS_IMAGE_BASE_URL = "http://www.meltevo.example/storyatoz_app_content_v4/promotion/appsdialog/LargeAdsPromo/";

	/// <summary>
	/// Stays null until parsing runs; afterwards it holds only the package names that passed the
	/// filter.
	/// </summary>
	private ArrayList mClickUrl;

	/// <summary>
	/// Index into mClickUrl, saved under the PlayerPrefs key "counter" so the rotation carries over
	/// between launches.
	/// </summary>
	private int mIndexOfAds;

	private string[] mPromoAdsName = new string[10];

	public event TextureLoader.TextureLoaded mTextureLoadEvent;

	private void Start()
	{
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		this.mLoadedTexture = Resources.Load("ElnonorAdsDialog/paid") as Texture2D;
		if (!TextureLoader.mIsExecuteStart && !AlertHandlerPlugin.GetInstance().GetPackageName().ToLower().Contains("full") && !StartAdsHandler.IsFilePaid())
		{
			// Cleared so callers see null and use their bundled fallback until the image arrives.
			this.mLoadedTexture = null;
			TextureLoader.mIsExecuteStart = true;
			WWW www = new WWW("http://www.meltevo.example/storyatoz_app_content_v4/promotion/appsdialog/LargeAdsPromo/getPromoDetails.xml");
			base.StartCoroutine(this.StartLoadingAds());
		}
	}

	public void SetTextureOnGameObject(string aGameobject)
	{
		if (this.mLoadedTexture != null && !AlertHandlerPlugin.GetInstance().GetPackageName().ToLower().Contains("full"))
		{
			GameObject.Find(aGameobject).GetComponent<Image>().sprite = Sprite.Create(this.mLoadedTexture, new Rect(0f, 0f, this.mLoadedTexture.width, this.mLoadedTexture.height), new Vector2(0.5f, 0.5f));
		}
	}

	private IEnumerator StartLoadingAds()
	{
		WWW www = new WWW("http://www.meltevo.example/storyatoz_app_content_v4/promotion/appsdialog/LargeAdsPromo/getPromoDetails.xml");
		// Waiting on the nested coroutine guarantees mClickUrl has been created before its Count
		// is read.
		yield return base.StartCoroutine(this.StartParsingXML(www));
		if (this.mClickUrl.Count > 0)
		{
			this.mIndexOfAds = PlayerPrefs.GetInt("counter", 0);
			// A saved index can outrun a shorter list; for example, 5 with three entries resets to
			// 0.
			if (this.mIndexOfAds >= this.mClickUrl.Count)
			{
				PlayerPrefs.SetInt("counter", 0);
				this.mIndexOfAds = 0;
			}
			yield return base.StartCoroutine(this.LoadTextureOfAds());
		}
		yield break;
	}

	private IEnumerator StartParsingXML(WWW www)
	{
		yield return www;
		// Created after the request ends, even on error, so a failed download leaves an empty list
		// rather than null.
		this.mClickUrl = new ArrayList();
		if (www.error == null)
		{
			string text = www.text;
			// Each closing tag becomes a separator; for example
			// "<xml><ClickUrl>a.bb</ClickUrl></xml>" becomes "a.bb#", which splits into "a.bb" and
			// an empty entry that the filter rejects.
			text = text.Replace("</ClickUrl>", "#");
			text = text.Replace("<ClickUrl>", string.Empty);
			text = text.Replace("<xml>", string.Empty);
			text = text.Replace("</xml>", string.Empty);
			text = text.TrimStart().TrimEnd();
			text = text.Replace(" ", string.Empty);
			ArrayList arrayList = new ArrayList(text.Split('#'));
			for (int i = 0; i < arrayList.Count; i++)
			{
				string packageName = ((string)arrayList[i]).TrimStart().TrimEnd();
				// An entry is kept only if it is well formed, not installed on the device, and
				// longer than 10 characters.
				if (TextureLoader.IsPackageName(packageName) && !AlertHandlerPlugin.GetInstance().IsPackageInstalled(packageName) && packageName.Length > 10)
				{
					this.mClickUrl.Add(packageName);
				}
			}
		}
		yield break;
	}

	private static bool IsPackageName(string aName)
	{
		// Requires dot-separated segments that each start with a letter, at least two of them;
		// "com.app" matches, but "com" and "1a.b" do not.
		return !string.IsNullOrEmpty(aName) && Regex.IsMatch(aName, "^[A-Za-z][A-Za-z0-9_]*(\\.[A-Za-z][A-Za-z0-9_]*)+$");
	}

	private IEnumerator LoadTextureOfAds()
	{
		string packname = (string)this.mClickUrl[this.mIndexOfAds];
		packname = packname.TrimStart().TrimEnd() + ".png";
		WWW www = new WWW(ADS_IMAGE_BASE_URL + packname);
		yield return www;
		if (www.error == null)
		{
			// LoadImageIntoTexture resizes the texture to the downloaded image, so these
			// dimensions are only initial.
			Texture2D texture = new Texture2D(400, 344, TextureFormat.ARGB32, false);
			www.LoadImageIntoTexture(texture);
			this.mLoadedTexture = texture;
			if (GameObject.Find("Advertisement") != null)
			{
				this.SetTextureOnGameObject("Advertisement");
			}
		}
		yield break;
	}

	public Texture2D GetElnonorAdvertisemetTexture()
	{
		return this.mLoadedTexture;
	}

	public void OpenUrlOnClick()
	{
		if (AlertHandlerPlugin.GetInstance().GetPackageName().ToLower().Contains("full"))
		{
			AlertHandlerPlugin.GetInstance().OpenUrl("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID");
		}
		else
		{
			string text = string.Empty;
			try
			{
				// A null or empty list, or a stale index, throws here, and the catch opens the
				// fallback instead.
				text = (string)this.mClickUrl[this.mIndexOfAds];
				if (this.mLoadedTexture == null)
				{
					text = "com.meltevo.johnyjohny";
				}
			}
			catch (Exception)
			{
				text = "com.meltevo.johnyjohny";
			}
			AlertHandlerPlugin.GetInstance().OpenUrl(text);
		}
	}

	public void reloadTexture()
	{
		if (StartAdsHandler.IsFilePaid())
		{
			return;
		}
		// With no promotion list, as on a full build or after a failed download, the texture stays.
		if (this.mClickUrl == null || this.mClickUrl.Count == 0)
		{
			return;
		}
		try
		{
			// Clearing the event drops the handlers that the dialogs subscribed.
			this.mTextureLoadEvent = null;
			// With three entries, index 2 advances to 3 and wraps to 0; the saved value is where
			// the next launch starts.
			this.mIndexOfAds++;
			this.mLoadedTexture = null;
			if (this.mIndexOfAds >= this.mClickUrl.Count)
			{
				this.mIndexOfAds = 0;
			}
			PlayerPrefs.SetInt("counter", this.mIndexOfAds);
			base.StartCoroutine(this.LoadTextureOfAds());
		}
		catch (Exception)
		{
		}
	}
}
