/*
 * Shows a rate-this-app dialog with five smiley buttons and a close button over a darkened screen.
 * ShowRateUsDialog counts its calls in PlayerPrefs and builds the dialog only when a gate passes,
 * while ShowRateUsDialogFromMenu builds it unconditionally. Both lay out the buttons and then
 * raise the shared AlertHandlerPlugin dialog flag. OnGUI and Update draw and poll the dialog only
 * while that flag is set, and buttonClicked or Escape clears it and reports false through
 * generateEvent. IsRateUsDialogWillBeShow predicts the gate without saving the counter.
 */
using UnityEngine;

public class RateUsDropDown : MonoBehaviour
{
	private Texture2D _mBackground;
	private GuiButton _mCloseButton;
	/// <summary>
	/// Static, so once it is set it stays set for the process, and every later ShowRateUsDialog
	/// call takes the early return.
	/// </summary>
	public static bool _mIsAlradyShown = false;
	
	private Rect _mBackgroundRect;
	private Rect _mFullScreenRect;
	
	private const int BUTTON_SMILEY_1 = 1;
	private const int BUTTON_SMILEY_2 = 2;
	private const int BUTTON_SMILEY_3 = 3;
	private const int BUTTON_SMILEY_4 = 4;
	private const int BUTTON_SMILEY_5 = 5;
	private const int BUTTON_EXIT = 6;
	
	private GuiButton[] _mSmileyArray = new GuiButton[5];
	
	private Texture2D mBlackTexture;
	
	private Rect mScrrenRect = new Rect (0, 0, Screen.width, Screen.height);
	
	void Start ()
	{
	}
	
	public void ShowRateUsDialogFromMenu ()
	{
		
		// _mBackgroundRect is only assigned further down, so these Y values use its earlier value;
		// its y is 0 in either case.
		_mSmileyArray [0] = new GuiButton ("rateus/smilely1", 43, _mBackgroundRect.y + 161, BUTTON_SMILEY_1);
		_mSmileyArray [1] = new GuiButton ("rateus/smilely2", 105, _mBackgroundRect.y + 155, BUTTON_SMILEY_2);
		_mSmileyArray [2] = new GuiButton ("rateus/smilely3", 174, _mBackgroundRect.y + 144, BUTTON_SMILEY_3);
		_mSmileyArray [3] = new GuiButton ("rateus/smilely4", 252, _mBackgroundRect.y + 135, BUTTON_SMILEY_4);
		_mSmileyArray [4] = new GuiButton ("rateus/smilely5", 341, _mBackgroundRect.y + 121, BUTTON_SMILEY_5);
		

		// Destroys the texture from a previous call before creating a new one, so repeated calls
		// do not accumulate textures.
		if (mBlackTexture != null)
			Destroy (mBlackTexture);
		mBlackTexture = new Texture2D (10, 10);
		for (int i = 0; i < 10; i++) {
			for (int j=0; j<10; j++) {
				mBlackTexture.SetPixel (i, j, Color.black);
			}
		}
		mBlackTexture.Apply ();
		_mFullScreenRect = new Rect (0, 0, Screen.width, Screen.height);
		
		// Centres the row by summing the button widths plus 6-pixel gaps between the five buttons.
		// For example, five 80-wide buttons give 424, so on a 480-wide screen the first starts at
		// 28 and each next one starts 86 further right.
		float totalWidth = 0.0f;
		for (int i=0; i<_mSmileyArray.Length; i++) {
			totalWidth += _mSmileyArray [i].Width;
		}
		float gapX = 6.0f;
		totalWidth += (gapX * (_mSmileyArray.Length - 1));
		float startX = (Screen.width - totalWidth) / 2;
		for (int i=0; i<_mSmileyArray.Length; i++) {
			_mSmileyArray [i].X = startX;
			startX += gapX + _mSmileyArray [i].Width;
		}
		// Bottom-aligns every button at the fifth button's Y plus ScaleY(97). The fifth is updated
		// last, so the earlier buttons still read its unchanged Y.
		for (int i=0; i<_mSmileyArray.Length; i++) {
			_mSmileyArray [i].Y = _mSmileyArray [4].Y + (AlertHandlerPlugin.ScaleY (97) - _mSmileyArray [i].Height);
			_mSmileyArray [i].ButtonPressedEvent += new GuiButton.ButtonPressed (buttonClicked);
		}
		
		_mBackground = Resources.Load ("rateus/base") as Texture2D;
		_mBackgroundRect = new Rect (0, 0, Screen.width, AlertHandlerPlugin.ScaleY (_mBackground.height));
		_mCloseButton = new GuiButton ("rateus/exit", 421, _mBackgroundRect.y + 7, BUTTON_EXIT);
		_mCloseButton.ButtonPressedEvent += new GuiButton.ButtonPressed (buttonClicked);
		AlertHandlerPlugin.SetDialogStatus (true);
		
		AlertHandlerPlugin.GetInstance ().generateEvent (true);
	}
	
	/// <summary>
	/// Applies ShowRateUsDialog's test to the next count without storing it. A stored 3 becomes 4,
	/// which is even, so the dialog would show if GoodPlayer is non-zero, RatedApp is not 1 and the
	/// dialog has not been marked shown.
	/// </summary>
	public static bool IsRateUsDialogWillBeShow()
	{
		
		int _mRateUsCount = PlayerPrefs.GetInt ("RateUSCount", 0);
		_mRateUsCount++;
		if ((_mRateUsCount % 2) == 0 && PlayerPrefs.GetInt ("GoodPlayer", 0) != 0 && PlayerPrefs.GetInt ("RatedApp", 0) != 1 && !_mIsAlradyShown) {
			return true;
		}
		return false;
	}
	
	public void ShowRateUsDialog ()
	{
		int _mRateUsCount = PlayerPrefs.GetInt ("RateUSCount", 0);
		_mRateUsCount++;
		// The incremented count is saved before the check, so every call advances it whether or
		// not the dialog appears.
		PlayerPrefs.SetInt ("RateUSCount", _mRateUsCount);
		// When skipping, reports false to the plugin and marks the dialog as shown.
		if ((_mRateUsCount % 2) != 0 || PlayerPrefs.GetInt ("GoodPlayer", 0) == 0 || PlayerPrefs.GetInt ("RatedApp", 0) == 1 || _mIsAlradyShown) {
			AlertHandlerPlugin.GetInstance ().generateEvent (false);
			_mIsAlradyShown = true;
			return;
		}
		
		
		_mSmileyArray [0] = new GuiButton ("rateus/smilely1", 43, _mBackgroundRect.y + 161, BUTTON_SMILEY_1);
		_mSmileyArray [1] = new GuiButton ("rateus/smilely2", 105, _mBackgroundRect.y + 155, BUTTON_SMILEY_2);
		_mSmileyArray [2] = new GuiButton ("rateus/smilely3", 174, _mBackgroundRect.y + 144, BUTTON_SMILEY_3);
		_mSmileyArray [3] = new GuiButton ("rateus/smilely4", 252, _mBackgroundRect.y + 135, BUTTON_SMILEY_4);
		_mSmileyArray [4] = new GuiButton ("rateus/smilely5", 341, _mBackgroundRect.y + 121, BUTTON_SMILEY_5);
		
		
		if (mBlackTexture != null)
			Destroy (mBlackTexture);
		mBlackTexture = new Texture2D (10, 10);
		for (int i = 0; i < 10; i++) {
			for (int j=0; j<10; j++) {
				mBlackTexture.SetPixel (i, j, Color.black);
			}
		}
		mBlackTexture.Apply ();
		_mFullScreenRect = new Rect (0, 0, Screen.width, Screen.height);
		
		float totalWidth = 0.0f;
		for (int i=0; i<_mSmileyArray.Length; i++) {
			totalWidth += _mSmileyArray [i].Width;
		}
		float gapX = 6.0f;
		totalWidth += (gapX * (_mSmileyArray.Length - 1));
		float startX = (Screen.width - totalWidth) / 2;
		for (int i=0; i<_mSmileyArray.Length; i++) {
			_mSmileyArray [i].X = startX;
			startX += gapX + _mSmileyArray [i].Width;
		}
		for (int i=0; i<_mSmileyArray.Length; i++) {
			_mSmileyArray [i].Y = _mSmileyArray [4].Y + (AlertHandlerPlugin.ScaleY (97) - _mSmileyArray [i].Height);
			_mSmileyArray [i].ButtonPressedEvent += new GuiButton.ButtonPressed (buttonClicked);
		}
		
		_mBackground = Resources.Load ("rateus/base") as Texture2D;
		_mBackgroundRect = new Rect (0, 0, Screen.width, AlertHandlerPlugin.ScaleY (_mBackground.height));
		_mCloseButton = new GuiButton ("rateus/exit", 421, _mBackgroundRect.y + 7, BUTTON_EXIT);
		_mCloseButton.ButtonPressedEvent += new GuiButton.ButtonPressed (buttonClicked);
		AlertHandlerPlugin.SetDialogStatus (true);
		
		AlertHandlerPlugin.GetInstance ().generateEvent (true);
	}
	
	/// <summary>
	/// Close only hides the dialog. Smileys 1 to 3 mark the app rated and call sendEmail, while 4
	/// and 5 mark it rated and open a URL built from the package name.
	/// </summary>
	private void buttonClicked (int aButtonId)
	{
		switch (aButtonId) {
		case BUTTON_EXIT:
			AlertHandlerPlugin.SetDialogStatus (false);
			AlertHandlerPlugin.GetInstance ().generateEvent (false);
			break;
		case BUTTON_SMILEY_1:
		case BUTTON_SMILEY_2:
		case BUTTON_SMILEY_3:
			PlayerPrefs.SetInt ("RatedApp", 1);
			AlertHandlerPlugin.SetDialogStatus (false);
			AlertHandlerPlugin.GetInstance ().generateEvent (false);
			AlertHandlerPlugin.GetInstance ().sendEmail ();
			break;
		case BUTTON_SMILEY_4:
		case BUTTON_SMILEY_5:
			PlayerPrefs.SetInt ("RatedApp", 1);
			AlertHandlerPlugin.SetDialogStatus (false);
			AlertHandlerPlugin.GetInstance ().generateEvent (false);
			AlertHandlerPlugin.GetInstance ().OpenUrl(ElnonorUtilityAndroid.GetPackageName());
			break;
		}
	}
	
	public bool IsShowingRateUsDialog ()
	{
		return AlertHandlerPlugin.IsAppShowingDialog ();
	}
	
	private void OnGUI ()
	{
		if (AlertHandlerPlugin.IsAppShowingDialog ()) {
			GUI.depth = 1;
			// Darkens everything behind the dialog with black at 70% opacity.
			GUI.color = new Color (0f, 0f, 0f, 0.7f);
			GUI.DrawTexture (_mFullScreenRect, mBlackTexture);
			GUI.color = new Color (255f, 255f, 255f, 1f);
			GUI.DrawTexture (_mBackgroundRect, _mBackground);
			_mCloseButton.OnGui ();
			for (int i=0; i<5; i++) {
				_mSmileyArray [i].OnGui ();
			}
		}
	}
	
	void Update ()
	{
		
		// Buttons are polled only while at least one touch is present and the dialog is showing.
		if (!(Input.touchCount <= 0)) {
			if (AlertHandlerPlugin.IsAppShowingDialog ()) {
				_mCloseButton.HandleInput ();
				for (int i=0; i<_mSmileyArray.Length; i++) {
					_mSmileyArray [i].HandleInput ();
				}
			}
		}
		
		// Escape clears the dialog flag and reports false even when no dialog is showing.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			AlertHandlerPlugin.SetDialogStatus (false);
			AlertHandlerPlugin.GetInstance ().generateEvent (false);
		}
	}
}
