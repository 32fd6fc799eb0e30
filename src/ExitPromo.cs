/*
 * Shows a full-screen exit confirmation popup. Start loads the textures, places the popup and its
 * yes/no buttons relative to the popup background, then sets the shared GameModel scene to
 * ExitScene. Update and OnGUI do nothing until that scene flag is set; after that they poll the
 * two buttons and draw the dimmed backdrop, popup and prompt every frame. A button press reaches
 * ButtonClicked, which quits on yes or returns to the Menu scene on no, then updates the persisted
 * "rate" counter. ScaleX and ScaleY map coordinates laid out for a 480x800 screen onto the current
 * screen.
 */
using UnityEngine;

public class ExitPromo : MonoBehaviour
{
	/// <summary>
	/// These ids are passed to each GuiButton and come back through ButtonClicked, which handles
	/// only OK and NO.
	/// </summary>
	private const int BUTTON_ID_OK = 1;
	private const int BUTTON_ID_NO = 2;
	private const int BUTTON_ID_LEFT = 3;
	private const int BUTTON_ID_RIGHT = 4;
	
	private Texture2D _TexturePopup;
	
	private Texture2D _mainMenuBg;

	private Texture2D blackTexture;

	private int _ScreenWidth;
	private int _ScreenHeight;
	
	private Texture2D _mTexturePopupBg;
	private Rect      _mRectPopupBg;
	
	private Texture2D _mPromopopup;
	private Rect      _mRectPromo;
	
	private Texture2D _mTextureDefault;
	private Rect      _mRectDefault;

	private Texture2D _mTextureSoundLogo;
	private Rect      _mRectSoundLogo;

	private GuiButton _mLeftButton;
	private GuiButton _mRightButton;
	private Rect mRectTouch;
	private Rect _mRectLeftButtonTouch;
	private Rect _mRectRightButtonTouch;

	private Texture2D mBannerTexture;
	private Texture2D PackageTexture;
	
	string[] mClickPackage;
	
	private string GetNetworkType;
	
	private Rect mTempRect;
	private string	URL;
	
	private int count = 0;
	private int mTextureId;
	
	public delegate void showAlert();
	
	public event showAlert alertEvent;
	
	private Rect _RectPopup;

	GuiButton mButtonSoundOk;
	GuiButton mButtonSoundNo;
	
	AudioPlayer _AudioPlayer1;
	
	RateusPopup _RateUsPopup;

	bool mExitEntryStatus;
	bool _isAddGifType =true;


	private int mURL_Length = 1;

	private string CountryCode = "in";

	private string AppName = string.Empty;

	private string[] mTempPackage = new string[1];
	private string[] mPackageClickURL = new string[1];

	private string mDefaultUrl = "http://www.promo-site.example";


	private static bool mTouchHandler = false;

	private int _RateusCount = 1;

	void Start () {
		// Reads the network country ISO code from the Android telephony service through the
		// current activity, so this JNI call needs an Android player.
		AndroidJavaObject telephonyManager = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity").Call<AndroidJavaObject>("getSystemService", "phone");
		
		CountryCode = telephonyManager.Call<string>("getNetworkCountryIso");
		
		AppName = AlertHandlerPlugin.GetInstance ().GetPackageName ();
		AppName = AppName.Replace (" ", "_");

		_ScreenWidth = Screen.width;
		_ScreenHeight = Screen.height;
		
		_mainMenuBg = Resources.Load ("SoundPromo/BG1") as Texture2D;
		
		_mTexturePopupBg = Resources.Load ("AdsPopupModule/base") as Texture2D;		
		// The popup background sits at (36,129) in 480x800 layout units, with its texture size
		// scaled to the screen; the prompt, touch areas and side buttons are all offset from this
		// rect's x and y.
		_mRectPopupBg    = new Rect (AlertHandlerPlugin.ScaleX (36), AlertHandlerPlugin.ScaleY (129), ScaleX (_mTexturePopupBg.width), ScaleY (_mTexturePopupBg.height));


		if (mExitEntryStatus) 
		{
						_mPromopopup = Resources.Load ("AdsPopupModule/sound_text") as Texture2D;
		} else 
		{
						_mPromopopup = Resources.Load ("AdsPopupModule/exit") as Texture2D;
		}
		// Centred horizontally: a scaled width of 300 on a 720-wide screen gives x = (720-300)/2 =
		// 210; vertically it sits 366 scaled units below the popup top.
		_mRectPromo  = new Rect ((Screen.width - AlertHandlerPlugin.ScaleX (_mPromopopup.width)) / 2, _mRectPopupBg.y + AlertHandlerPlugin.ScaleY (366), AlertHandlerPlugin.ScaleX (_mPromopopup.width), AlertHandlerPlugin.ScaleY (_mPromopopup.height));
		
		_mTextureDefault = Resources.Load ("AdsPopupModule/default_banner") as Texture2D;
		_mRectDefault    = new Rect (AlertHandlerPlugin.ScaleX (40), ScaleY (134), ScaleX (400), ScaleY (360));
		mRectTouch    = new Rect ((Screen.width - ScaleX (_mTextureDefault.width)) / 2, _mRectPopupBg.y + ScaleY (5), ScaleX (_mTextureDefault.width), ScaleY (280));

		mButtonSoundOk = new GuiButton ("AdsPopupModule/buttonyes", 36, 607, BUTTON_ID_OK);
		mButtonSoundNo = new GuiButton ("AdsPopupModule/buttonno", 240, 607, BUTTON_ID_NO);
		
		mButtonSoundOk.ButtonPressedEvent += new GuiButton.ButtonPressed (ButtonClicked);
		mButtonSoundNo.ButtonPressedEvent += new GuiButton.ButtonPressed (ButtonClicked);

		_mLeftButton = new GuiButton ("AdsPopupModule/left_button", 0, 0, BUTTON_ID_LEFT);
		_mLeftButton.X = _mRectPopupBg.x + ScaleX (20);
		_mLeftButton.Y = _mRectPopupBg.y + ScaleY (320);
		_mRectLeftButtonTouch = new Rect (_mRectPopupBg.x + ScaleX(10), _mRectPopupBg.y + ScaleY (290), ScaleX (100), ScaleY (100));
	
		_mRightButton = new GuiButton ("AdsPopupModule/rihgt_button", 0, 0, BUTTON_ID_RIGHT);
		// Right-aligns the button so its right edge sits 20 scaled units inside the popup
		// background's right edge.
		_mRightButton.X = _mRectPopupBg.x + _mRectPopupBg.width - (ScaleX (20) + _mRightButton.Width);
		_mRightButton.Y = _mRectPopupBg.y + ScaleY (320);
		_mRectRightButtonTouch = new Rect (_mRectPopupBg.x + ScaleX(290), _mRectPopupBg.y + ScaleY (290), ScaleX (100), ScaleY (100));
		
		blackTexture = new Texture2D(1,1);
		// Multiplying Color.black by 0.6 also scales alpha, so the pixel is 60% opaque before
		// OnGUI fades it further with a GUI.color alpha of 0.8.
		blackTexture.SetPixel(0,0,Color.black*0.6f);
		blackTexture.Apply ();
		
		// The scene must contain an object tagged AudioPlayer; otherwise the lookup returns null
		// and the GetComponent call throws.
		GameObject audioPlayerObject1 = GameObject.FindGameObjectWithTag ("AudioPlayer");
		_AudioPlayer1 = audioPlayerObject1.GetComponent<AudioPlayer> ();
		
		// Setting the scene flag here is what turns on drawing and input in OnGUI and Update.
		GameModel._GameScene = GameModel.GameScene.ExitScene;
	}

	/// <summary>
	/// OK quits and NO sets the Menu scene and loads it. ShowRateUsPopup runs after the switch for
	/// any id, because neither Quit nor LoadLevel returns early from this method.
	/// </summary>
	private void  ButtonClicked(int id)
	{
		switch (id) {
		case BUTTON_ID_OK:
			{
				Application.Quit ();
			}
			break;
		case BUTTON_ID_NO:
			{
				GameModel._GameScene = GameModel.GameScene.Menu;
				Application.LoadLevel ("Menu");
			}
			break;
		}

		ShowRateUsPopup ();
	}
	
	/// <summary>
	/// Loads the persisted "rate" counter when the key exists, otherwise keeps the field's value
	/// (starting at 1), then increments and saves it. The else branch also sets the scene flag to
	/// Menu, which stops this component's drawing and input.
	/// </summary>
	private void ShowRateUsPopup()
	{
		if (PlayerPrefs.HasKey ("rate")) {
			_RateusCount = PlayerPrefs.GetInt ("rate");
		}

		
		if (_RateusCount > 5000 && _RateusCount<1000) {
			_RateusCount++;
			PlayerPrefs.SetInt ("rate", _RateusCount);
						
		} else {
			_RateusCount++;
			PlayerPrefs.SetInt ("rate", _RateusCount);			
			GameModel._GameScene = GameModel.GameScene.Menu;
		}
	}

	
	/// <summary>
	/// Tracks a single-finger tap: Began sets the static flag, and Ended clears it only if it was
	/// set; frames with zero or several touches are ignored.
	/// </summary>
	private void HandleDownloadTouch()
	{
		if (Input.touchCount == 1) {				
			Touch touch = Input.GetTouch(0);
			switch (touch.phase) {
			case TouchPhase.Began:
				mTouchHandler =true;
				break;
			case TouchPhase.Ended:

				if (!mTouchHandler)
				{
					return;
				}
				mTouchHandler =false;
				break;
			}
		}
	}
	
	void Update()
	{
		if(GameModel._GameScene == GameModel.GameScene.ExitScene){
			HandleDownloadTouch();
			mButtonSoundOk.HandleInput ();
			mButtonSoundNo.HandleInput ();
						
			if(Input.GetKeyDown(KeyCode.Escape)){
				GameModel._isSoundEnabled = false;
				Application.Quit ();
			}			
		}
	}



	void OnGUI()
	{
		
		if(GameModel._GameScene == GameModel.GameScene.ExitScene){
			GUI.DrawTexture (new Rect (0, 0,Screen.width, Screen.height), _mainMenuBg);
			// Saves GUI.color so that the overlay's 0.8 alpha does not tint the popup and buttons
			// drawn afterwards.
			Color tempColor = GUI.color;
			GUI.color = new Color(tempColor.r,tempColor.g,tempColor.b,0.8f);
			GUI.DrawTexture (new Rect(0,0,Screen.width, Screen.height ),blackTexture);
			GUI.color = tempColor;

			GUI.DrawTexture (_mRectPopupBg, _mTexturePopupBg);
			GUI.DrawTexture (_mRectPromo, _mPromopopup);
 
			mButtonSoundOk.OnGui ();
			mButtonSoundNo.OnGui ();
		}
	}
	

	/// <summary>
	/// Finds the percentage by which Screen.width differs from 480 and grows x by that amount,
	/// which works out to x * Screen.width / 480. On a 720-wide screen the percentage is 50, so
	/// ScaleX(36) = 36 + 18 = 54; narrower screens give a negative percentage and shrink x.
	/// </summary>
	public static float ScaleX (float x)
	{
		float baseResolution = Screen.width; 
		baseResolution = (baseResolution - 480) / 480 * 100;
				
		float incX = x * baseResolution / 100;
		return x + incX;
	}

	/// <summary>
	/// Uses the same formula against a height of 800: on a 1600-high screen the percentage is 100,
	/// so ScaleY(129) = 258.
	/// </summary>
	public static float ScaleY (float y)
	{
		float baseResolution = Screen.height; 
		baseResolution = (baseResolution - 800) / 800 * 100;
		
		float incY = y * baseResolution / 100;
		return y + incY;
	}
}
