/*
 * Shows a full-screen popup asking whether to enable sound, drawn with immediate-mode GUI while
 * GameModel._GameScene is SoundPopup. Start loads textures, computes rectangles from a 480x800
 * base layout scaled to the screen, and wires the Yes and No GuiButtons to ButtonClicked. Update
 * feeds input to those buttons and treats Escape as No. ButtonClicked sets the sound flag, returns
 * the scene to Menu and updates a counter saved in PlayerPrefs under "rate". ScaleX and ScaleY are
 * static helpers that map base-layout coordinates to the current screen.
 */
using UnityEngine;

public class SoundPopup : MonoBehaviour
{

		/// <summary>
		/// Ids given to each GuiButton and passed back through ButtonPressedEvent to ButtonClicked.
		/// </summary>
		private const int BUTTON_ID_OK = 1;
		private const int BUTTON_ID_NO = 2;
		private const int BUTTON_ID_LEFT = 3;
		private const int BUTTON_ID_RIGHT = 4;
		private Texture2D _TexturePopup;
		private Texture2D _mainMenuBg;
		private Texture2D blackTexture;
		private int _ScreenWidth, _ScreenHeight;
		private Texture2D _mTexturePopupBg;
		private Rect _mRectPopupBg;
		private Texture2D _mPromopopup;
		private Rect _mRectPromo;
		private Texture2D _mTextureDefault;
		private Rect _mRectDefault;
		private Texture2D _mTextureSoundLogo;
		private Rect _mRectSoundLogo;
		private GuiButton _mLeftButton;
		private GuiButton _mRightButton;
		private Rect mRectTouch;
		private Rect _mRectLeftButtonTouch;
		private Rect _mRectRightButtonTouch;
		private Texture2D mBannerTexture, PackageTexture;
		private string[] mClickPackage;
		private string GetNetworkType;
		private Rect mTempRect;
		private string URL;
		private int count = 0;
		private int mTextureId = 0;
		private Rect _RectPopup;
		private GuiButton mButtonSoundOk;
		private GuiButton mButtonSoundNo;
		private AudioPlayer _AudioPlayer1;	
		private RateusPopup _RateUsPopup;
		
		public delegate void showAlert ();
		public event showAlert alertEvent;
		
		private int mURL_Length = 1;
		bool _isAddGifType = true;
		string CountryCode = "in";
		string AppName = string.Empty;
		private string[] mTempPackage = new string[1];
		private string[] mPackageClickURL = new string[1];
		string mDefaultUrl = "http://www.storysite.example";
		/// <summary>
		/// When true, Start picks the sound question image and OK enables sound; when false, it
		/// picks the exit image and OK quits the application.
		/// </summary>
		bool mExitEntryStatus = true;
		int _RateusCount = 1;
		/// <summary>
		/// Static flag set when a single touch begins and cleared when it ends.
		/// </summary>
		static bool mTouchHandler = false;
	
		// Use this for initialization
		void Start ()
		{
				// Reads the network country ISO code from the Android telephony service, so Start
				// needs the Android player.
				AndroidJavaObject telephonyManager = new AndroidJavaClass ("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject> ("currentActivity").Call<AndroidJavaObject> ("getSystemService", "phone");
				CountryCode = telephonyManager.Call<string> ("getNetworkCountryIso");
				AppName = ElnonorUtilityAndroid.GetGameName ();
				AppName = AppName.Replace (" ", "_");
						
				_ScreenWidth = Screen.width;
				_ScreenHeight = Screen.height;
				_mainMenuBg = Resources.Load ("SoundPromo/BG1") as Texture2D;//for old sound screen 
		
				_mTexturePopupBg = Resources.Load ("AdsPopupModule/base") as Texture2D;
				// The position uses AlertHandlerPlugin's scaling, while the size uses this class's
				// ScaleX and ScaleY.
				_mRectPopupBg = new Rect (AlertHandlerPlugin.ScaleX (36) , AlertHandlerPlugin.ScaleY (129) , ScaleX (_mTexturePopupBg.width), ScaleY (_mTexturePopupBg.height));
				if (mExitEntryStatus) {
						_mPromopopup = Resources.Load ("AdsPopupModule/sound_text") as Texture2D;
				} else {
						_mPromopopup = Resources.Load ("AdsPopupModule/exit") as Texture2D;
				}
				// Centred horizontally as (screen width minus scaled width) / 2, and placed 366
				// base units below the popup's top.
				_mRectPromo = new Rect ((Screen.width - AlertHandlerPlugin.ScaleX (_mPromopopup.width)) / 2, (_mRectPopupBg.y + AlertHandlerPlugin.ScaleY (366)), AlertHandlerPlugin.ScaleX (_mPromopopup.width), AlertHandlerPlugin.ScaleY (_mPromopopup.height));
				_mTextureDefault = Resources.Load ("AdsPopupModule/default_banner") as Texture2D;
				_mRectDefault = new Rect (AlertHandlerPlugin.ScaleX (40), ScaleY (134), ScaleX (400), ScaleY (360));
				mRectTouch = new Rect ((Screen.width - ScaleX (377)) / 2, (_mRectPopupBg.y + ScaleY (5)), ScaleX (377), ScaleY (280));
				// Both buttons sit on base row 607, at x 36 and x 240.
				mButtonSoundOk = new GuiButton ("AdsPopupModule/buttonyes", 36, 607, BUTTON_ID_OK);
				mButtonSoundNo = new GuiButton ("AdsPopupModule/buttonno", 240, 607, BUTTON_ID_NO);
				mButtonSoundOk.ButtonPressedEvent += new GuiButton.ButtonPressed (this.ButtonClicked);
				mButtonSoundNo.ButtonPressedEvent += new GuiButton.ButtonPressed (this.ButtonClicked);
				
				//left right scroll button
				_mLeftButton = new GuiButton ("AdsPopupModule/left_button", 0, 0, BUTTON_ID_LEFT);
				_mLeftButton.X = _mRectPopupBg.x + (ScaleX (20));
				_mLeftButton.Y = _mRectPopupBg.y + (ScaleY (320));
				_mRectLeftButtonTouch = new Rect (_mRectPopupBg.x + ScaleX (10), _mRectPopupBg.y + (ScaleY (290)), ScaleX (100), ScaleY (100));
		
				_mRightButton = new GuiButton ("AdsPopupModule/rihgt_button", 0, 0, BUTTON_ID_RIGHT);
				// Right-aligned: the popup's right edge minus 20 scaled units and the button's own
				// width.
				_mRightButton.X = _mRectPopupBg.x + _mRectPopupBg.width - (ScaleX (20) + (_mRightButton.Width));
				_mRightButton.Y = _mRectPopupBg.y + (ScaleY (320));
				_mRectRightButtonTouch = new Rect (_mRectPopupBg.x + ScaleX (290), _mRectPopupBg.y + (ScaleY (290)), ScaleX (100), ScaleY (100));
				// A single pixel at 60% black, which OnGUI stretches over the screen to dim the
				// background.
				blackTexture = new Texture2D (1, 1);//so that the background becomes dull
				blackTexture.SetPixel (0, 0, Color.black * 0.6f);
				blackTexture.Apply ();
		
				//audioPlayer for button sound
				GameObject tempAudioPlayer1 = GameObject.FindGameObjectWithTag ("AudioPlayer");
				// Start needs a GameObject tagged "AudioPlayer"; without one, this line throws.
				_AudioPlayer1 = tempAudioPlayer1.GetComponent<AudioPlayer> ();
		
		}
	
		/// <summary>
		/// Both ids set the scene to Menu. OK enables sound, or quits when mExitEntryStatus is
		/// false; No disables sound. Both then go through ShowRateUsPopup.
		/// </summary>
		private void ButtonClicked (int id)
		{
				switch (id) {
				case BUTTON_ID_OK:
						GameModel._GameScene = GameModel.GameScene.Menu;
						
						
						if (mExitEntryStatus) {
								GameModel._isSoundEnabled = true;
						} else {
								Application.Quit ();
						}
						break;
				case BUTTON_ID_NO:
						GameModel._GameScene = GameModel.GameScene.Menu;
						GameModel._isSoundEnabled = false;
						break;
				}
				ShowRateUsPopup ();
		}
	
		void ShowRateUsPopup ()
		{	
		
				// Starts from the saved count, or 1 when the key has never been written.
				if (PlayerPrefs.HasKey ("rate")) {
						_RateusCount = PlayerPrefs.GetInt ("rate");
				}
		
				if (_RateusCount > 5000 && _RateusCount < 1000) {
						_RateusCount++;
						PlayerPrefs.SetInt ("rate", _RateusCount);
			
				} else {
						// This branch increments and saves the count and sets the scene to Menu
						// again.
						_RateusCount++;
						PlayerPrefs.SetInt ("rate", _RateusCount);
						GameModel._GameScene = GameModel.GameScene.Menu;
			
				}
				
		}
	
		/// <summary>
		/// Tracks a single touch from begin to end through mTouchHandler; an end with no recorded
		/// begin returns early.
		/// </summary>
		private void HandleDownloadTouch ()
		{
				if (Input.touchCount == 1) {
						Touch touch1 = Input.GetTouch (0);
						
						switch (touch1.phase) {
						case TouchPhase.Began:
								mTouchHandler = true;
								break;
			
						case TouchPhase.Ended:
								if (!mTouchHandler)
										return;
								mTouchHandler = false;
								
								break;
						}
				}
		}

		void Update ()
		{
				// Input is handled only while the popup's scene is active, so the component can
				// stay alive in other scenes.
				if (GameModel._GameScene == GameModel.GameScene.SoundPopup) {
						HandleDownloadTouch ();
						mButtonSoundOk.HandleInput ();
						mButtonSoundNo.HandleInput ();
						//back button
						if (Input.GetKeyDown (KeyCode.Escape)) {
								// The back key acts as No, turning sound off and going to Menu,
								// but skips the saved counter update.
								GameModel._isSoundEnabled = false;
								GameModel._GameScene = GameModel.GameScene.Menu; 
								
						}
				}
		}
		
		void OnGUI ()
		{		
				if (GameModel._GameScene == GameModel.GameScene.SoundPopup) {
						
						GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), _mainMenuBg);
						Color temp = GUI.color;
						// The dimming layer is drawn at alpha 0.8 on top of the texture's own 0.6.
						// GUI.color is restored afterwards so later draws are not tinted.
						GUI.color = new Color (temp.r, temp.g, temp.b, 0.8f);
						GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), blackTexture);
						GUI.color = temp;
						GUI.DrawTexture (_mRectPopupBg, _mTexturePopupBg);
						GUI.DrawTexture (_mRectPromo, _mPromopopup);
						mButtonSoundOk.OnGui ();
						mButtonSoundNo.OnGui ();
				} 
		}

		/// <summary>
		/// Scales proportionally from a 480-pixel-wide base: x plus x times (W-480)/480, which
		/// equals x*W/480. On a 720-wide screen, baseWidth is 50, so 100 becomes 100 + 50 = 150.
		/// </summary>
		public static	float ScaleX (float x)
		{	
			
				float baseWidth = ((Screen.width - 480) / 480f) * 100;

				float value = x * baseWidth / 100f;
				
				return x + value;
		}
		
		/// <summary>
		/// Same rule against an 800-pixel base height. On a 1280-high screen, baseHeight is 60, so
		/// 607 becomes 607 + 364.2 = 971.2.
		/// </summary>
		public static	float ScaleY (float y)
		{
			
				float baseHeight = ((Screen.height - 800) / 800f) * 100;

				float value = y * baseHeight / 100f;
				
				return y + value;
		}
}
