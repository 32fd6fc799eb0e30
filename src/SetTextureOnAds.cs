/*
 * Shows the start-up promotion dialog and handles the sound prompt that comes with it. On start it
 * shows the loader's current promo texture on the tagged image, or a bundled texture when there is
 * none, and hides the exit and rate-us canvases. The first start in a process also shows the sound
 * prompt and subscribes to the loader's texture event; later starts hide the prompt. When the user
 * answers, setSound asks the loader for the next promo and applies the sound choice. It then
 * restores the main menu and opens either the rate-us dialog or the banner, and offers language
 * selection once per install.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SetTextureOnAds : MonoBehaviour
{
	/// <summary>
	/// Static, so it outlives scene loads: only the first Start in a process clears it and shows
	/// the sound prompt.
	/// </summary>
	public static bool mIsSoundPopupShown = true;

	/// <summary>
	/// Found by name on the first Start and then reused; GameObject.Find only returns active
	/// objects, so the canvas must be active at that moment.
	/// </summary>
	public static GameObject mExitAdsHandler;

	public static GameObject mRateUsDialog;

	/// <summary>
	/// Holds the object of the most recent instance to start; GetGameObjectName passes its name to
	/// the loader.
	/// </summary>
	public static GameObject mCurrentGameObject;

	private void Start()
	{
		GameObject promoImageObject = GameObject.FindGameObjectWithTag("GameStartAdsTag");
		SetTextureOnAds.mCurrentGameObject = gameObject;
		Image promoImage = promoImageObject.GetComponent<Image>();
		TextureLoader loader = GameObject.FindGameObjectWithTag("ElnonorPopupAdsTag").GetComponent<TextureLoader>();
		Texture2D promoTexture = loader.GetElnonorAdvertisemetTexture();
		// The loader holds null while its download is pending, after it fails, or after
		// reloadTexture cleared it.
		if (promoTexture == null)
		{
			promoTexture = Resources.Load("ElnonorAdsDialog/promo3", typeof(Texture2D)) as Texture2D;
		}
		promoImage.sprite = Sprite.Create(promoTexture, new Rect(0f, 0f, promoTexture.width, promoTexture.height), new Vector2(0.5f, 0.5f));
		if (SetTextureOnAds.mExitAdsHandler == null)
		{
			SetTextureOnAds.mExitAdsHandler = GameObject.Find("ExitPopupCanvas");
		}
		if (SetTextureOnAds.mRateUsDialog == null)
		{
			SetTextureOnAds.mRateUsDialog = GameObject.Find("RateUsDialogCanvas");
		}
		if (SetTextureOnAds.mRateUsDialog.activeSelf)
		{
			SetTextureOnAds.mRateUsDialog.SetActive(false);
		}
		if (SetTextureOnAds.mExitAdsHandler.activeSelf)
		{
			SetTextureOnAds.mExitAdsHandler.SetActive(false);
		}
		if (SetTextureOnAds.mIsSoundPopupShown)
		{
			SetTextureOnAds.mIsSoundPopupShown = false;
			GameObject soundPopupCanvas = GameObject.Find("SoundPopupCanvas");
			soundPopupCanvas.SetActive(true);
			// reloadTexture sets the event to null, which drops this subscription.
			loader.mTextureLoadEvent += new TextureLoader.TextureLoaded(this.refreshAdsDialog);
		}
		else
		{
			GameObject soundPopupCanvas = GameObject.Find("SoundPopupCanvas");
			soundPopupCanvas.SetActive(false);
		}
	}

	public static void GetGameObjectName()
	{
		TextureLoader loader = GameObject.FindGameObjectWithTag("ElnonorPopupAdsTag").GetComponent<TextureLoader>();
		// The loader applies its texture only when it has one and the build name does not contain
		// "full".
		loader.SetTextureOnGameObject(SetTextureOnAds.mCurrentGameObject.name);
	}

	public void refreshAdsDialog(Texture2D aTexture)
	{
		// Any exception, for example a missing tagged object, is swallowed so that a texture
		// arriving after a scene change does nothing.
		try
		{
			GameObject promoImageObject = GameObject.FindGameObjectWithTag("GameStartAdsTag");
			Image promoImage = promoImageObject.GetComponent<Image>();
			Texture2D promoTexture = aTexture;
			if (promoTexture == null)
			{
				promoTexture = Resources.Load("ElnonorAdsDialog/promo3", typeof(Texture2D)) as Texture2D;
			}
			promoImage.sprite = Sprite.Create(promoTexture, new Rect(0f, 0f, promoTexture.width, promoTexture.height), new Vector2(0.5f, 0.5f));
		}
		catch (Exception)
		{
		}
	}

	private void Update()
	{
	}

	public void setSound(int aSoundStatus)
	{
		// Starts loading the next promo in the rotation, so the dialog shows a different ad next
		// time.
		GameObject.FindGameObjectWithTag("ElnonorPopupAdsTag").GetComponent<TextureLoader>().reloadTexture();
		GameObject soundPopupCanvas = GameObject.Find("SoundPopupCanvas");
		soundPopupCanvas.SetActive(false);
		if (aSoundStatus == 1)
		{
			GameModel._isSoundEnabled = true;
			MainMenuHandler.PlaySoundFunction1(0, true, 1f);
		}
		else
		{
			GameModel._isSoundEnabled = false;
		}
		MainMenuOnCanvas.mMainMenuGameObject.SetActive(true);
		// This negation and the one inside soundOnOrOff cancel out; for aSoundStatus 1 the flag
		// goes true, false, then back to true.
		GameModel._isSoundEnabled = !GameModel._isSoundEnabled;
		this.soundOnOrOff();
		GameObject soundButton = GameObject.FindGameObjectWithTag("SoundButtonOnOff");
		Texture2D soundTexture = null;
		if (!GameModel._isSoundEnabled)
		{
			soundTexture = Resources.Load("mainMenu/sound_on_0x569", typeof(Texture2D)) as Texture2D;
		}
		else
		{
			soundTexture = Resources.Load("mainMenu/sound_off_0x569", typeof(Texture2D)) as Texture2D;
		}
		Sprite sprite = Sprite.Create(soundTexture, new Rect(0f, 0f, soundTexture.width, soundTexture.height), new Vector2(0.5f, 0.5f));
		if (soundButton != null)
		{
			soundButton.GetComponent<Button>().image.sprite = sprite;
		}
		// The banner is hidden first and shown again only if the rate-us dialog does not open.
		RequestElnonorAdsFull.GetInstance().HideBannerAd();
		if (RateUsHandler.CanShowRateUsDialog())
		{
			SetTextureOnAds.mRateUsDialog.SetActive(true);
			// The labels are set after the canvas is activated, because Find cannot reach children
			// of an inactive canvas.
			GameObject.Find("RemindMeLater").GetComponentInChildren<Text>().text = LanguageLoader.get_translation_by_key("remind_me_later");
			GameObject.Find("FeedbackButtonText").GetComponentInChildren<Text>().text = LanguageLoader.get_translation_by_key("feedback");
			GameObject.Find("rate_us_tap_smiley_text_1").GetComponentInChildren<Text>().text = LanguageLoader.get_translation_by_key("tap_smiley_to_rate");
		}
		else
		{
			RequestElnonorAdsFull.GetInstance().ShowBannerAds(true);
		}
		// PlayerPrefs keeps this key across launches, so the language list opens only the first
		// time a sound choice is made.
		if (PlayerPrefs.GetInt("checkLang", 0) == 0)
		{
			PlayerPrefs.SetInt("checkLang", 1);
			LanguageSelectionDlg.showCountryListDialog();
		}
	}

	public void soundOnOrOff()
	{
		GameObject soundButton = GameObject.FindGameObjectWithTag("SoundButtonOnOff");
		Texture2D soundTexture = null;
		// Every call flips the flag, so a caller that only wants the icons refreshed has to negate
		// the flag first.
		GameModel._isSoundEnabled = !GameModel._isSoundEnabled;
		if (GameModel._isSoundEnabled)
		{
			soundTexture = Resources.Load("mainMenu/sound_on_0x569", typeof(Texture2D)) as Texture2D;
		}
		else
		{
			soundTexture = Resources.Load("mainMenu/sound_off_0x569", typeof(Texture2D)) as Texture2D;
		}
		Sprite sprite = Sprite.Create(soundTexture, new Rect(0f, 0f, soundTexture.width, soundTexture.height), new Vector2(0.5f, 0.5f));
		if (soundButton != null)
		{
			soundButton.GetComponent<Button>().image.sprite = sprite;
		}
		// The flag image is looked up under mainMenu by the current country name; the same Find
		// rule applies to LanguageSelector.
		Texture2D flagTexture = Resources.Load("mainMenu/" + LanguageLoader.getCountryName()) as Texture2D;
		GameObject.Find("LanguageSelector").GetComponent<Image>().sprite = Sprite.Create(flagTexture, new Rect(0f, 0f, flagTexture.width, flagTexture.height), new Vector2(0.5f, 0.5f));
	}

	public void handleAdsClick()
	{
		GameObject.FindGameObjectWithTag("ElnonorPopupAdsTag").GetComponent<TextureLoader>().OpenUrlOnClick();
	}
}
