/*
 * Sends the game score to a leaderboard service over HTTP, turns the '#'-separated reply into a
 * message for the GamePlay dialog, and fetches the player's country flag. Player name and country
 * are read from PlayerPrefs. The flag takes two requests: the first returns an image link, and the
 * second loads that image into a texture shown on the dialog. showCountries opens the
 * CountryListHandler list, and a coroutine polls until countrySelected stores a choice, then fills
 * the input field and refreshes the flag. Update closes dialogs on Escape and scrolls the country
 * list by drag.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SubmitScore : MonoBehaviour
{
	const int BUTTON_ID_EDITNAME = 1;
	const int BUTTON_ID_EDITCOUNTRY = 2;
	const int BUTTON_ID_SUBMIT = 3;
	const int BUTTON_ID_OK = 4;

	[SerializeField]
	private TextAsset _TextAsset;
	[SerializeField]
	private GUISkin _GuiSkin;

	private Texture2D _TextureBg;
	private Texture2D _TexturePopup;

	private Texture2D _TextureFlagThumb;
	private Texture2D _TextureAlertPopup;

	/// <summary>
	/// Static and shared: Start sets it to the thumbnail, and each successful flag download
	/// replaces it.
	/// </summary>
	public static Texture2D _TextureFlag;

	private Rect _RectPopup;
	private Rect _RectFlag;
	private Rect _RectAlertPopup;

	public static bool isSubmitScorePopupIsOpen;
	/// <summary>
	/// Static: Update handles list-specific Escape and touch scrolling only while this is true, and
	/// this class only ever clears it.
	/// </summary>
	public static bool _isCountryListShowing;
	private bool _isAlerShowing = false;

	private int _ScreenWidth;
	private int _ScreenHeight;

	private TouchScreenKeyboard keyboardName;

	private GUIStyle FontScore;
	private GUIStyle FontLabel;

	string[] _CountryList;
	string _TextAssetString;

	Texture2D blackTexture;

	Rect _RectScrollPosition;
	Rect _RectScrollView;

	Vector2 _ScrollPosition = Vector2.zero;

	private string mPlayerName = "Not Found";
	private string mCountryName= "Not Found";

	/// <summary>
	/// Set when a touch stays stationary and cleared when a new touch begins.
	/// </summary>
	private bool mIsTouchedWithoutRelease;

	/// <summary>
	/// Base of the flag lookup; GetFlagfromServer appends the stored country name, with spaces and
	/// '#' turned into '_'.
	/// </summary>
	private string _FlagPageUrl = "http://www.meltevo.example/CountryFlag/Getflag.aspx?country=";

	string _AlertMessege = "Unable to establish connection. Please try again!";

	// Use this for initialization
	void Start()
	{
		// The screen size is captured once, so the font sizes and rects below do not follow later
		// resolution changes.
		_ScreenWidth = Screen.width;
		_ScreenHeight = Screen.height;
	
		LoadTexture();
		_TextureFlag = _TextureFlagThumb;

		FontScore = new GUIStyle();
		// Integer math against a 480-pixel design width: a 720-pixel screen gives 25*720/480 = 37
		// (37.5 truncated).
		FontScore.fontSize = 25 * _ScreenWidth / 480;

		FontLabel = new GUIStyle();
		FontLabel.fontSize = 21 * _ScreenWidth / 480;

		float width = ScaleX(_TexturePopup.width);
		float height = ScaleY(_TexturePopup.height);
		// Centres the popup, sized from its texture scaled by the screen-to-design ratio.
		_RectPopup = new Rect((_ScreenWidth - width) / 2, (_ScreenHeight - height) / 2, width, height);

		width = ScaleX(_TextureAlertPopup.width);
		height = ScaleY(_TextureAlertPopup.height);
		_RectAlertPopup = new Rect((_ScreenWidth - width) / 2, (_ScreenHeight - height) / 2, width, height);

		// A 1x1 black texture; Apply is needed to upload the SetPixel change.
		blackTexture = new Texture2D(1, 1);
		blackTexture.SetPixel(0, 0, Color.black);
		blackTexture.Apply();

		_TextAssetString = _TextAsset.text;
		GetAllCountryList();

		_RectScrollPosition = new Rect(0, 0, _ScreenWidth , _ScreenHeight);
		// Scroll content is 60 design pixels tall per country entry, scaled to the screen height.
		_RectScrollView = new Rect(0, 0, _ScreenWidth , _CountryList.Length * ScaleY(60));
		
		// Falls back to "Player Name" and "Country Name" when nothing is stored yet.
		mPlayerName = PlayerPrefs.GetString("PlayerName","Player Name");
		mCountryName = PlayerPrefs.GetString("Country","Country Name");

		// mLoadflag is static, so only the first Start to reach this point fetches the flag while
		// static state lives.
		if (mLoadflag == false) {
			mLoadflag = true;
			GetFlagfromServer();
		}

		// Flag rect at design position (498, 230), size 90x70, scaled to the screen.
		_RectFlag = new Rect(ScaleX(498), ScaleY(230), ScaleX(90), ScaleY(70));
	}

	/// <summary>
	/// Refreshes the flag only when a real country has been stored (see GetCountryNameFromSever).
	/// </summary>
	public void LoadCountryName()
	{
		GetCountryNameFromSever();
	}

	void LoadTexture()
	{
		_TextureBg = Resources.Load("mainMenu/menu-bg") as Texture2D;
		_TexturePopup = Resources.Load("SubmitPopUp/popup") as Texture2D;
		_TextureFlagThumb = Resources.Load("SubmitPopUp/thumbnail") as Texture2D;
		_TextureAlertPopup = Resources.Load("SubmitPopUp/Alert") as Texture2D;
	}

	void GetAllCountryList()
	{
		// Splits on commas as they stand; a trailing or doubled comma yields empty entries.
		_CountryList = _TextAssetString.Split(new char[] { ',' }); 
	}

	void ButtonClicked (int id)
	{	
		
	}

	public static bool mLoadflag = false;

	string mGotResponse;
	public static Texture2D mFlagTesture = null;
	/// <summary>
	/// Waits for the score submission. On success the reply text goes to ShowingMsg; on error null
	/// goes there, so the default connection-failure text is shown.
	/// </summary>
	IEnumerator WaitForRequest(WWW www)
	{
		yield return www;

		if (www.error == null)
		{			
			ShowingMsg(www.text);
			Debug.Log ("WWW Ok!: " + www.text);
		}
		else
		{
			Debug.Log("WWW Error: "+ www.error);	
			ShowingMsg(null);
		}		
		www.Dispose();
	}


    void ShowingMsg(string str)
    {      
        string _DevString = "Connection failure";
      
        _AlertMessege = "Unable to establish connection.\n\n Please try again!";
       
        if (str != null)
        {	
			// Drops the last 5 characters, then expects name#country#score#status. A shorter reply
			// makes Remove throw, fewer than four fields throws on indexing, and a non-numeric
			// status makes int.Parse throw.
			str = str.Remove(str.Length - 5, 5);
            string[] myresponse = str.Split('#');
			string name = myresponse[0];
			string country = myresponse[1];
			string score = myresponse[2];
			string status = myresponse[3];

			// Names longer than 7 characters keep 7 plus "..", so "Alexander" becomes "Alexand.."
			// and maxString12 leaves it alone.
			if (name.Length > 7) {
				name = name.Substring(0, 7) + "..";
			}
			// Status 1 picks the world-highest-score text, 0 the "now its your turn" text, and any
			// other number the top-10 text.
			int fFlag = int.Parse(status);

			if (fFlag == 1) {
				_DevString = "Congratulations";
				// These four spellings count as no country, so the message leaves the country out.
				if (country == "other" || country == "Not Found" || country == "OTHER" || country == "Other") {
					_AlertMessege = "Hello! \n\n" + maxString12(RemoveSpaceAndOtherSymbol(FirstCharToUpper(name))) + "! you have highest\n\nscore in the World.";
				} else {
					_AlertMessege = "Hello \n\n" + maxString12(RemoveSpaceAndOtherSymbol(FirstCharToUpper(name))) + "! you made your country\n( " + RemoveSpaceAndOtherSymbol(country) + " ) proud since \nyou have highest\nscore in the World.";
				}
			}else if(fFlag == 0){
				_DevString = "Try again";
				if (country == "other" || country == "Not Found" || country == "OTHER" || country == "Other") {
					_AlertMessege = maxString12(RemoveSpaceAndOtherSymbol(FirstCharToUpper(name))) + " has highest score " + score + ".\nNow its your turn :)";
				} else {
					// Greets the local player from mPlayerName and names the top scorer from the
					// reply.
					_AlertMessege = "Hello! \n\n" + maxString12(RemoveSpaceAndOtherSymbol(FirstCharToUpper(mPlayerName)))
						+ " ,\n" + RemoveSpaceAndOtherSymbol(FirstCharToUpper(name)) + " from " + RemoveSpaceAndOtherSymbol(country)
						+ "\nhas highest score " + score + ".\nNow its your turn :)";
				}
				
				
			}else{
				_DevString = "Congratulations";
				_AlertMessege = "Hello! \n\n" + maxString12(RemoveSpaceAndOtherSymbol(FirstCharToUpper(mPlayerName))) + "! You are among\nthe top 10 scorers in the world :)";
			}
		
        }
       
		// Needs a GamePlay component on the same GameObject; the dialog is shown on failure too,
		// with the default text.
		GetComponent<GamePlay>().showMsgDialog(_AlertMessege);	
        isSubmitScorePopupIsOpen = true;
    }

    public void showCountries()
    {
        // Cleared first so startTimer waits for a fresh selection instead of reusing the previous
        // one.
        mGotResponse = null;
		StartCoroutine ("startTimer");
		// Removed first, so repeated calls register countrySelected once.
		CountryListHandler._mEventCountryList -= countrySelected;
		CountryListHandler._mEventCountryList += new CountryListHandler.selectedCountry (countrySelected);
		CountryListHandler.GetInstance().showCountryList ();
    }

	/// <summary>
	/// Polls every 0.1 s and keeps waiting for as long as no selection arrives. It then writes the
	/// choice into the input found by the name "EnterCountryName" and fetches the matching flag.
	/// </summary>
	IEnumerator startTimer()
	{
		while(mGotResponse == null)
		{
			yield return new WaitForSeconds(0.1F);
		}
		GameObject objCountry = GameObject.Find("EnterCountryName");
		objCountry.GetComponent<InputField>().text = mGotResponse;
		GetFlagfromServer ();
	}
	public void countrySelected(string aCountryName)
	{
		// Any name containing "nothing" is ignored, so mGotResponse stays null and startTimer
		// keeps waiting.
		if (aCountryName.Contains ("nothing") == false ) {
			mCountryName = aCountryName;
			mGotResponse = aCountryName;
			// saving the values in Player prefs.
			PlayerPrefs.SetString ("Country", mCountryName);
		}
	}
    void ShowingAlert()
    {       
        string _DevString = "Connection failure";      
    
        _DevString = "Try again";
        _AlertMessege = "Score not sholud be  0.\n\n Please try again!";             
    }

	string maxString12(string str)
	{
		if (str.Length > 12) {
			// Cuts to 12 characters plus "..", so a 13-character name becomes its first 12 and
			// "..".
			return str.Substring (0, 12) + "..";
		}
		return str;
	}

    /// <summary>
    /// Reverses the space-to-'_' encoding used when submitting and turns '#' into a space for
    /// display.
    /// </summary>
    string RemoveSpaceAndOtherSymbol(string str)
    {
        str = str.Replace('#', ' ');
        return  str.Replace('_', ' ');                
    }

    string FirstCharToUpper(string input)
    {
		// Null or empty gives "Not Found"; "bob" gives "Bob".
		if (!string.IsNullOrEmpty (input))
			return input.Substring (0, 1).ToUpper() + input.Substring (1, input.Length - 1);
		return "Not Found";
	}

	void OnGUI()
	{
	}

	public void submitScore()
	{

		// Prefs are reread so edits made since Start are used.
		mPlayerName = PlayerPrefs.GetString("PlayerName","Player Name");
		mCountryName = PlayerPrefs.GetString("Country","Country Name");
		// A score above 0 is sent only if the name is non-empty and not "Not Found"; otherwise
		// nothing happens. A score of 0 shows the invalid-score text, and a negative score shows
		// "try_again".
		if (GameModel.mScore > 0) {
			if (string.IsNullOrEmpty (mPlayerName) == false && mPlayerName.CompareTo ("Not Found") != 0) {
				// Spaces become '_' for the query string; RemoveSpaceAndOtherSymbol turns them
				// back when the reply is shown.
				string name = mPlayerName.Replace (' ', '_');
				string country = mCountryName.Replace (' ', '_');
				int score = GameModel.mScore;

				string url = ScoreScene.GetScoreLink () + "&Name=" + name + "&Country=" + country + "&Score=" + score;
				Debug.Log (url);
				WWW www = new WWW (url);
				StartCoroutine (WaitForRequest (www));
			}
		} else if(GameModel.mScore == 0){
			AlertHandlerPlugin.GetInstance().showMsg(LanguageLoader.get_translation_by_key(LanguageLoader.score_is_invalid));
		}else{
			AlertHandlerPlugin.GetInstance().showMsg(LanguageLoader.get_translation_by_key("try_again"));
		}
	}


	void Update()
	{
		// Escape closes whichever of the two dialogs is active, looked up by GameObject name.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			GameObject obj = GameObject.Find("SubmitScoreDlg");
			if (obj != null && obj.activeSelf)
			{
				GetComponent<GamePlay>().cancelSubmitDialog();
			}

			obj = GameObject.Find("ShowMsgDialog");
			if (obj != null && obj.activeSelf)
			{
				GetComponent<GamePlay>().cancelMsgDialog();
			}
		}
			

		if (_isCountryListShowing)
		{
			
			// While the list is open, Escape also clears the list flag and sets
			// GameModel.mSaveScore.
			if(Input.GetKeyDown(KeyCode.Escape)  && _isCountryListShowing)
			{
				_isCountryListShowing = false;
				GameModel.mSaveScore = true;

				GameObject obj = GameObject.Find("SubmitScoreDlg");
				if (obj != null && obj.activeSelf)
				{
					GetComponent<GamePlay>().cancelSubmitDialog();
				}
			}	

			if (Input.touchCount > 0)
			{
				Touch touch = Input.GetTouch(0);

				switch (touch.phase)
				{
				case TouchPhase.Stationary:
					mIsTouchedWithoutRelease = true;
					
					break;
				case TouchPhase.Ended:
					if (_isCountryListShowing && mIsTouchedWithoutRelease) {
						
					}
					break;
				case TouchPhase.Began:
					mIsTouchedWithoutRelease = false;
					break;
				case TouchPhase.Moved:
					// Scales the drag to the frame time: a 0.016 s frame against a 0.032 s touch
					// delta gives 0.5. A zero touch delta gives infinity, and 0/0 gives NaN, so
					// these cases and 0 fall back to 1.
					float ratio = Time.deltaTime / touch.deltaTime;
					if (ratio == 0 || float.IsNaN(ratio) || float.IsInfinity(ratio)) {
						// set | ratio | to 1 in above two irregular cases 
						ratio = 1;
					}
					Vector2 deltaMousePose = touch.deltaPosition * ratio;
					_ScrollPosition.y += deltaMousePose.y;
					break;
				}
		
			}
		}
	}
	public void GetFlagfromServer()
	{
		// The lookup reply's text is itself the image URL, passed on by WaitForRequestFlagLink.
		string aFlagPath = _FlagPageUrl + RemoveSpace(PlayerPrefs.GetString("Country","Country Name"));
		Debug.Log ("Country Path" + aFlagPath);
		WWW www = new WWW(aFlagPath.Trim());
		StartCoroutine(WaitForRequestFlagLink(www));
	}

	string RemoveSpace(string str)
	{
		str = str.Replace('#', '_');
		str = str.Replace('#', '_');
		return str.Replace (' ', '_');
	}

	IEnumerator WaitForRequestFlagLink(WWW www)
	{
		yield return www;
		// On error the current flag texture is left unchanged.
		if (www.error == null) {
			GetFlagTextureFromServer (www.text);

		}
		www.Dispose();
	}

    void GetFlagTextureFromServer(string str)
    {
		WWW www = new WWW(str.Trim());
        StartCoroutine(WaitForRequestFlagTexture(www));
    }


    IEnumerator WaitForRequestFlagTexture(WWW www)
    {
        yield return www;

        if (www.error == null)
        {

            // The starting size is scaled from 64x64, but LoadImageIntoTexture resizes the texture
            // to the downloaded image.
            _TextureFlag = new Texture2D((int)AlertHandlerPlugin.ScaleX(64), (int)AlertHandlerPlugin.ScaleY(64));
            www.LoadImageIntoTexture(_TextureFlag);
			if (_TextureFlag != null)
				mFlagTesture = _TextureFlag;
            GameObject obj = GameObject.Find("SubmitDialogFlagImage");
            if (obj != null)
            {
				Image img = obj.GetComponent<Image>();
                // The sprite covers the whole texture with a centred pivot; it is assigned only if
                // the flag image object exists.
                img.sprite = Sprite.Create(_TextureFlag, new Rect(0, 0, _TextureFlag.width, _TextureFlag.height), new Vector2(0.5f, 0.5f));
            }
        }
        www.Dispose();
    }

	void GetCountryNameFromSever()
	{
		string myCountryName = PlayerPrefs.GetString("Country", "Country Name");
		// Skips the request while the stored country still contains the default "Country Name".
		if (!myCountryName.Contains("Country Name"))
		{
			GetFlagfromServer();
		}
	}
	/// <summary>
	/// On success it stores the reply text as the country, in the field and in PlayerPrefs, then
	/// refreshes the flag. On error nothing is saved.
	/// </summary>
	IEnumerator WaitForCountry(WWW www)
	{
		yield return www;
		if (www.error == null)
		{
			mCountryName = www.text;
			PlayerPrefs.SetString("Country", mCountryName);
			// show flage
			GetFlagfromServer();
		}


	}
	float ScaleX(float x)
	{
		// Works out to x*Screen.width/480; on a 720-pixel screen, 90 becomes 135.
		float percent = (Screen.width - 480) / 480f * 100;
		float dx = x * percent / 100;
		return x + dx;
	}

	float ScaleY(float y)
	{
		// Works out to y*Screen.height/800; on a 1280-pixel screen, 230 becomes 368.
		float percent = ((Screen.height - 800) / 800f) * 100;
		float dy = y * percent / 100;
		return y + dy;
	}
}
