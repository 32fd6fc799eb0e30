/*
 * Runs the game-over screen. Start loads the title, background and score textures, builds three
 * GuiButtons stacked from 25% of the screen height in 9% steps, and requests score data from the
 * web. After GetAllNameScoreAndCountry parses the reply into a name, country and score, Update
 * requests the flag page for that country, and the reply text is then fetched as the flag texture.
 * Each frame, HandleInput feeds input to the buttons or to the RateusPopup unless the submit-score
 * popup or a native dialog is open, and ButtonClicked opens the submit popup, replays the game or
 * shows the rate-us dialog.
 */
using UnityEngine;
using System.Collections;


public class GameOver : MonoBehaviour {

    public static string test = "GameOver........";
	Texture2D mTexture,mTextureOver;
	Texture2D mTextureTitle, mTextureScore;
	Rect mRectScore,mRectTitle;
	Rect mRect;
	int mFrameCounter;
	Texture2D[] mPTexture;
	/// <summary>
	/// Button i gets textures from "over/" + (i+1) and id i+1, which matches SUBMIT_ID, REPLAY_ID
	/// and RATEUS_ID.
	/// </summary>
	GuiButton[] mButton = new GuiButton[3];
	const int RATEUS_ID = 3;
	const int REPLAY_ID = 2;
	const int SUBMIT_ID = 1;

    /// <summary>
    /// These keep their initial text until GetAllNameScoreAndCountry overwrites them from the
    /// server reply.
    /// </summary>
    private string _GlobalName = "Not Found";
    private string _GlobalCountry = "Not Found";
    private string _GlobalScore = "00";
    /// <summary>
    /// Together these gate the flag request: the parser sets _isAllScoreGot, and Update starts the
    /// request once and then sets _isFlagGet.
    /// </summary>
    private bool _isAllScoreGot = false;
    private bool _isFlagGet = false;
    private Texture2D mFlagThumbnail;
    private string _FlagPageUrl = "http://flags.example/CountryFlag/Getflag.aspx?country=";
    Rect _RectFlag;
    private int _LocalTopScore;
    private Object[] mPart;
    private RateusPopup _RateUsPopup;
    [SerializeField]
    private GUISkin _GuiSkin;
    private GUIStyle FontScore;
    private int _LocalTopSore;

    AudioPlayer _AudioPlayer;
    bool _IsPlayingSound;
    int mCoinCounter;


    void Start()
    {
        FontScore = new GUIStyle();
        // The font scales from 22 at a 480-wide screen; e.g. a 960-wide screen gives 44.
        FontScore.fontSize = (22 * Screen.width) / 480;

        _LocalTopScore = PlayerPrefs.GetInt(GameModel.mGameModeId + "Score", 0);

        if (GameModel.mGameModeId == 2)
        {
            mTextureTitle = Resources.Load("over/timeOverTitle") as Texture2D;
        }
        else
        {
            mTextureTitle = Resources.Load("over/OverTitle") as Texture2D;
        }

        // The title is centered horizontally at y 100 of the 800-high reference layout.
        mRectTitle = new Rect((Screen.width - ScaleX(mTextureTitle.width)) / 2, ScaleY(100), ScaleX(mTextureTitle.width), ScaleY(mTextureTitle.height));


        mTexture = Resources.Load("mainMenu/menu-bg") as Texture2D;

        mRect = new Rect(0, 0, Screen.width, Screen.height);
        // The flag rectangle is given in 480x800 reference coordinates and scaled to the screen.
        _RectFlag = new Rect(ScaleX(360), ScaleY(495), ScaleX(84), ScaleY(84));


        _RateUsPopup = new RateusPopup();
        // On an 800-high screen the buttons sit at y 200, 272 and 344.
        int y = (25 * Screen.height) / 100;
        int x = (5 * Screen.width) / 100;
        for (int i = 0; i < mButton.Length; i++)
        {
            mButton[i] = new GuiButton("over/" + (i + 1), 0, 0, i + 1);
            mButton[i].ButtonPressedEvent += ButtonClicked;
            mButton[i].X = 0;
            mButton[i].Y = y;
            y = y + ((9 * Screen.height) / 100);
        }
        mTextureScore = Resources.Load("over/Score") as Texture2D;
        mRectScore = new Rect((Screen.width - ScaleX(mTextureScore.width)) / 2, (59 * Screen.height) / 100, ScaleX(mTextureScore.width), ScaleY(mTextureScore.height));

        mCoinCounter = PlayerPrefs.GetInt(GameModel.mGameModeId + "Coin", 0);
        RequestElnonorAdsFull.GetInstance().ShowBannerAds(false);

        GetSCoreData();

        // A scene object tagged AudioPlayer is required here.
        GameObject _Go = GameObject.FindGameObjectWithTag("AudioPlayer");
        _AudioPlayer = _Go.GetComponent<AudioPlayer>();
    }

    void Update()
    {
        HandleInput();
        // _isFlagGet keeps this request to one per parsed reply until WaitForRequestFlagLink
        // clears both flags.
        if (_isAllScoreGot && !_isFlagGet)
        {
            _isFlagGet = true;
            GetFlagfromServer();
        }
    }

    void OnGUI()
    {
        // While a native dialog shows, depth 2 places this GUI behind GUI drawn at depth 1.
        if (AlertHandlerPlugin.IsAppShowingDialog()) { GUI.depth = 2; }
        else { GUI.depth = 1; }
    }

    private void HandleInput()
    {

        // While the submit-score popup is open, all input on this screen is ignored.
        if (!SubmitScore.isSubmitScorePopupIsOpen)
        {
            if (AlertHandlerPlugin.IsAppShowingDialog()) { return; }


            if (!_RateUsPopup.IsRateUsShow)
            {
                for (int i = 0; i < mButton.Length; i++)
                {
                    // The submit button (index 0) responds only when the score is above 0; replay
                    // and rate-us always respond.
                    if (i > 0)
                    {
                        mButton[i].HandleInput();
                    }
                    else if (GameModel.mScore > 0)
                    {
                        mButton[i].HandleInput();
                    }
                }


                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    // Target and notification state is reset before leaving for the option scene.
                    GamePlay.mTargetWire = 0;
                    GamePlay.mIsNotified = false;

                    Application.LoadLevel("GameOption");
                }
            }
            else
            {
                _RateUsPopup.HandleInput();

                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    // While the rate-us popup is open, Escape closes it instead of leaving the
                    // scene.
                    _RateUsPopup.IsRateUsShow = false;
                }
            }
        }
    }

    private void ButtonClicked(int aId)
    {
        switch (aId)
        {
            case SUBMIT_ID:
                {
                    test = "HHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHH";
                    SubmitScore.isSubmitScorePopupIsOpen = true;
                }

                break;

            case REPLAY_ID:
                RequestElnonorAdsFull.GetInstance().HideBannerAd();
                Replay();
                break;

            case RATEUS_ID:
                RateUsDropDown _RateUs = gameObject.GetComponent<RateUsDropDown>();
                // Removing before adding keeps repeated taps at a single subscription.
                AlertHandlerPlugin._mRateUsDialogEvent -= rateUsDialogEvent;
                AlertHandlerPlugin._mRateUsDialogEvent += new AlertHandlerPlugin.DialogOpenedDelegate(rateUsDialogEvent);
                _RateUs.ShowRateUsDialogFromMenu();
                break;
        }
    }

    public void rateUsDialogEvent(bool aIsVisible)
    {
        if (aIsVisible)
        {
            RequestElnonorAdsFull.GetInstance().HideBannerAd();
        }
        else
        {
            RequestElnonorAdsFull.GetInstance().HideBannerAd();
        }
    }

    /// <summary>
    /// Resets lives to 3, the picked wire and the timer, picks a new wire color and reloads
    /// GamePlay; the score and mode counters are left as they are.
    /// </summary>
    public void Replay()
    {
        GamePlay.mIsNotified = false;
        GamePlay.mLifeCounter = 3;
        GamePlay.mPickedWire = 0;
        GamePlay.mTimer = 0;
        GamePlay.changeWireColor();

        GamePlay.mTargetCompleted = false;
        Application.LoadLevel("GamePlay");

    }

    /// <summary>
    /// Left-pads to five digits: 7 gives "00007" and 123 gives "00123"; five or more characters are
    /// returned unchanged.
    /// </summary>
    string GetTextFromInt(int score)
    {
        string prefix = string.Empty + score;
        if (prefix.Length == 1)
        {
            prefix = "0000" + prefix;
        }
        else if (prefix.Length == 2)
        {
            prefix = "000" + prefix;
        }
        else if (prefix.Length == 3)
        {
            prefix = "00" + prefix;
        }
        else if (prefix.Length == 4)
        {
            prefix = "0" + prefix;
        }
        return prefix;
    }

    private void GetSCoreData()
    {
        WWW www = new WWW(ScoreScene.GetScoreLink());
        StartCoroutine(WaitForRequest(www));
    }

    private IEnumerator WaitForRequest(WWW www)
    {
        // Yielding the WWW waits until the request finishes; a null error means it succeeded.
        yield return www;
        if (www.error == null)
        {
            Debug.Log("WWW Ok!: " + www.text);
            GetAllNameScoreAndCountry(www.text);

        }
        else
        {
            Debug.Log("WWW Error: " + www.error);
        }
        Debug.Log(www.isDone);
        www.Dispose();

    }
    private void GetFlagfromServer()
    {
        // With no country the score flag is lowered, but _isFlagGet stays true, so Update makes no
        // further request.
        if (string.IsNullOrEmpty(_GlobalCountry))
        {
            _isAllScoreGot = false;
            return;
        }
        // '#' and spaces in the country become '_', and Time.time is added as a count parameter.
        string _FullLink = _FlagPageUrl + RemoveSpace(_GlobalCountry) + "&count=" + Time.time;
        WWW www = new WWW(_FullLink.Trim());
        StartCoroutine(WaitForRequestFlagLink(www));
    }
    private string RemoveSpace(string str)
    {
        // e.g. "South Africa" becomes "South_Africa".
        string _Str = str.Replace('#', '_');
        _Str = _Str.Replace('#', '_');
        _Str = _Str.Replace(' ', '_');
        return _Str;
    }
    private IEnumerator WaitForRequestFlagLink(WWW www)
    {
        yield return www;
        if (www.error == null)
        {
            // The score flag is lowered too, so Update starts a new request only when it is raised again.
            _isAllScoreGot = false;
            _isFlagGet = false;
            // The body of the flag page reply is itself the address of the flag image and is
            // trimmed before use.
            GetFlagTextureFromServer(www.text);

        }
        else
        {
            Debug.Log("WWW Error: " + www.error);
        }
        www.Dispose();

    }
    private void GetFlagTextureFromServer(string str)
    {
        WWW www = new WWW(str.Trim());
        StartCoroutine(WaitForRequestFlagTexture(www));
    }
    private IEnumerator WaitForRequestFlagTexture(WWW www)
    {
        yield return www;
        if (www.error == null)
        {
            mFlagThumbnail = www.texture;
        }
        else
        {
            Debug.Log("WWW Error: " + www.error);
        }
        www.Dispose();

    }

    /// <summary>
    /// Parses the first record of the form name#country#score&lt;br/&gt;; underscores in the name
    /// and country become spaces. e.g. "Ann_Lee#New_Zealand#120&lt;br/&gt;..." gives "Ann Lee",
    /// "New Zealand" and "120", and parsing stops at that "&lt;br/&gt;". Without a "&lt;br/&gt;"
    /// the score is never stored, but _isAllScoreGot is still set. A null reply returns without
    /// setting the flag.
    /// </summary>
    public void GetAllNameScoreAndCountry(string str)
    {
        if (str == null) { return; }
        Debug.Log("Score Screen" + str);
        char[] ch = str.ToCharArray();
        string temp = string.Empty;

        bool _IsName = true;
        bool _IsCountry = false;
        char _Separator = '#';

        int i = 0;
        while (i < ch.Length)
        {
            if ((ch[i] != _Separator) && _IsName)
            {
                if (ch[i] == '_')
                {
                    temp = temp + ' ';
                }
                else
                {
                    temp = temp + ch[i];
                }
                i++;
            }
            else if (ch[i] == _Separator && _IsName)
            {
                _GlobalName = temp;
                temp = string.Empty;
                _IsName = false;
                _IsCountry = true;
                i++;
            }
            else if ((ch[i] != _Separator) && _IsCountry)
            {
                if (ch[i] == '_')
                {
                    temp = temp + ' ';
                }
                else
                {
                    temp = temp + ch[i];
                }
                i++;
            }
            else if (ch[i] == _Separator && _IsCountry)
            {
                _GlobalCountry = temp;
                temp = string.Empty;
                _IsName = false;
                _IsCountry = false;
                i++;
            }
            else if (!_IsName && !_IsCountry && (ch[i] != _Separator && ch[i] != '<'))
            {
                temp = temp + ch[i];
                i++;
            }
            else if (i + 4 < ch.Length && ch[i] == '<' && ch[i + 1] == 'b' && ch[i + 2] == 'r' && ch[i + 3] == '/' && ch[i + 4] == '>')
            {
                _GlobalScore = temp;
                temp = string.Empty;
                _IsName = true;
                _IsCountry = false;
                i = i + 5;
                break;
            }
            else
            {
                // A further separator, or a '<' that starts no "<br/>", is skipped in the score.
                i++;
            }

        }
        _isAllScoreGot = true;
    }

    /// <summary>
    /// e.g. "india" becomes "India"; a null or empty input gives "Not Found".
    /// </summary>
    string FirstCharToUpper(string input)
    {
        if (!string.IsNullOrEmpty(input))
        {
            return input.Substring(0, 1).ToUpper() + input.Substring(1, input.Length - 1);
        }
        else { return "Not Found"; }
    }

    private string ReplaceSpaceAndOtherSymbol(string str)
    {
        str = str.Replace('#', '_');
        return str.Replace(' ', '_');
    }

    /// <summary>
    /// Strings over 12 characters keep their first 13 and get "..", e.g. 15 characters become 13
    /// plus "..".
    /// </summary>
    public string maxString12(string str)
    {
        if (str.Length > 12)
        {
            return str.Substring(0, 13) + "..";
        }

        return str;
    }
    /// <summary>
    /// Strings over 17 characters keep their first 18 and get "..".
    /// </summary>
    public string maxString18(string str)
    {
        if (str.Length > 17)
        {
            return str.Substring(0, 18) + "..";
        }

        return str;
    }

    /// <summary>
    /// Works out to x * Screen.width / 480; e.g. on a 720-wide screen, 84 gives 84 + 42 = 126.
    /// </summary>
    private float ScaleX(float x)
    {
        float scaleFactor = (Screen.width - 480.0f) / 480.0f * 100;
        float changedValue = (x * scaleFactor) / 100;
        return x + changedValue;
    }

    /// <summary>
    /// Works out to y * Screen.height / 800; e.g. on a 1280-high screen, 100 gives 160.
    /// </summary>
    private float ScaleY(float y)
    {
        float scaleFactor = (Screen.height - 800.0f) / 800.0f * 100;
        float changedValue = (y * scaleFactor) / 100;
        return y + changedValue;
    }


}
