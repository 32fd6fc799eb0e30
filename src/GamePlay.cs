/*
 * Runs one round of a tap-the-top-wire game as a Unity MonoBehaviour. Start loads a wire prefab,
 * hides a pool of reserve wires, restores score and coins from PlayerPrefs and shows the mode's
 * target; Update and HandleInput then turn each touch into a correct pick or a wrong tap. A
 * correct pick removes the top wire over two frames, reveals a reserve wire, and RelloadScene
 * checks the target and flags a scene reload. State that must survive reloads is static, so exit
 * paths reset it by hand, and IsDialogVisible and IsGameInPaused gate input and drawing from the
 * open canvases.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour
{
    static bool mIsFirst = false;
    public static bool mIsNotified = false;
    /// <summary>
    /// Lets the mode 3 target message show once; showTargetDialog clears it on its first call and
    /// nothing sets it back, so later scene loads skip that message while the app runs.
    /// </summary>
    public static bool mIsShowInfinityDialog = true;
    /// <summary>
    /// Set when every wire is used up before the target is met; the reloaded scene then skips the
    /// target dialog so the pick count carries on. A completed target and audioCompletedOfGameOver
    /// clear it.
    /// </summary>
    public static bool mIsNormalModePlayAgain = false;
    /// <summary>
    /// Chooses the target popup texture in Start; RelloadScene sets it when a target is met, and
    /// game over or leaving the scene clears it.
    /// </summary>
    public static bool mTargetCompleted = false;
    /// <summary>
    /// Counts correct picks during the hint phase; while it is at most ALLOWED_INSTRUCTIONS (3),
    /// wrong taps show a hint instead of costing a life. Start sets it to 1 on a mode's first run
    /// in the app session and to 100 otherwise, which skips the hints.
    /// </summary>
    public static int mInstructionsCount = 1;
    /// <summary>
    /// Per-mode flags for modes 1 to 4 that Start flips from 0 to 1 on that mode's first run, so
    /// hints appear once per mode while the static values live.
    /// </summary>
    public static int _mMode1 = 0;
    public static int _mMode2 = 0;
    public static int _mMode3 = 0;
    public static int _mMode4 = 0;
    public static bool mTestCount = false;
    public static int selectedLevel = 1;
    /// <summary>
    /// Gates the streak sounds at 5 and 10 picks; it flips each time a 15-pick streak completes
    /// with sound on, so those two sounds play on alternate cycles.
    /// </summary>
    public static bool _mSoundPlayCondition = true;
    
    /// <summary>
    /// Degrees per radian (180 / π), used by getAngle to convert the Mathf.Atan2 result.
    /// </summary>
    private double Rad2Deg = 57.29577791868205;
    private bool mIsLoading = true;

    private Texture2D mTexture;
    private Texture2D mTexturePaused;
    private Texture2D mTextureStorry;
    private Texture2D mTextureOver;
    private Texture2D mTextureTimeOver;
    private Texture2D mTextureBlack;
    private Texture2D mBlack;
    private Texture2D mTextureRed;
    private Texture2D mTextureBar;
    private Texture2D mTextureInfinityBar;
    private Texture2D mTextureTarget;
    private Texture2D mTextureTitle;
    private Rect mRectTitle;
    private Texture2D mTextureUnlock;
    private Rect mRectUnlock;
    private Texture2D mTextureCoinBar;
    private Rect mRectCoinBar;
    private Rect mRectBar;
    private Rect mRectTarget;
    private Rect mRectOver;
    private Rect mRect;
    private Rect mRectStorry;

    /// <summary>
    /// Number in the name of the wire that must be tapped next. It starts at TOTAL_WIRES (130);
    /// HandleInput accepts colliders whose object name contains "obj" plus this number, and Update
    /// lowers it by one after each pick. At 0 the round reloads.
    /// </summary>
    private int mTopWireIndex = TOTAL_WIRES;

    /// <summary>
    /// Per-instance guard so showTargetDialog opens the alert at most once per scene load, although
    /// Start can call it twice.
    /// </summary>
    private bool mIsShowingAlertDialog = false;

    private const int RESUME_ID = 1;
    private const int NEWGAME_ID = 2;
    private const int RATEUS_ID = 3;
    private const int BUTTON_ID_SOUND = 8;
    private const int BUTTON_ID_SUBMIT = 4;

    private GUIStyle FontScore;
    private GUIStyle FontLevel;

    private int _TouchX = 0;
    private int _TouchY = 0;

    private int mMoveCounter = 0;
    private bool mIsLoaded = false;
    private int mParticalCounter = 0;
    /// <summary>
    /// Clips played on this object's AudioSource: index 4 on a correct pick, 3 on a wrong tap and 6
    /// when lives run out, so the array needs at least seven entries.
    /// </summary>
    [SerializeField]
    private AudioClip[] mClip;

    private int mLevel = 0;

    private AudioPlayer _AudioPlayer;
    private AudioPlayer _AudioPlayer1;
    private bool _mTestMode = true;
    private bool _mTimerSwitch = true;
    private Color _mSelectedPencilColor = default(Color);
    private Color _mSelectedPencilTransparentColor = default(Color);

    private bool mIsGameCompleted = false;

    /// <summary>
    /// Stops HandleInput and starts the slide-in of the game-over picture in Update. Time running
    /// out, losing the last life and exitFromGame set it; submitScore or a scene reload clears it.
    /// </summary>
    private bool mIsGameOver = false;
    private bool mIsTagetComplete = false;
    /// <summary>
    /// Seconds played in timed modes (2 and 4), advanced by Update and compared with mTargetTime.
    /// Being static, it is reset in setGamePlan and in the exit and restart paths.
    /// </summary>
    public static float mTimer = 0.0f;
    private ParticleEmitter[] _Particle = null;

    /// <summary>
    /// Points to the running instance from Start; every path that leaves for the GameOption scene
    /// clears it.
    /// </summary>
    public static GamePlay mGamePlayGlobal = null;

    private enum PageIndex
    {
        GamePlay,
        GamePaused,
        Submit,
    }

    private PageIndex _PageIndex = PageIndex.GamePlay;
    private Wire[] mWireList;
    private GameObject[] obj;
    /// <summary>
    /// Wire hit by the last correct tap; Update hides it, and one frame later advances to the next
    /// wire and clears this field.
    /// </summary>
    private GameObject mTopWire = null;

    private GameObject mTopMostWire = null;

    private const int TOTAL_WIRES = 130;
    private bool[] mIsWireCurved = new bool[] { true, false, true, false };

    private bool mIsGameLoading = false;
    private bool mIsWrongPress = false;
    private int mWrongCounter = 0;

    private bool mIsPressed = false;
    /// <summary>
    /// Count of reserve wires, named obj1 to obj50, that Start hides and Update reveals one per
    /// pick.
    /// </summary>
    public static int TOTAL_HIDDEN_WIRES = 50;
    /// <summary>
    /// Reserve wires not yet revealed; this value minus one indexes the next one in
    /// mArrayOfHiddenWires.
    /// </summary>
    private int mTotalHiddenWires = TOTAL_HIDDEN_WIRES;
    private int[][] mWirePosition;
    private int mTimeCounter = 0;
    private GameObject _mTopLayerGameObj = null;
    private System.Collections.IEnumerator mTimerEnumerator = null;
    private System.Collections.IEnumerator mFadeEnumerator = null;
    private int _mHelpCounter = 0;
    private int mCorrectPencilPickCount = 0;

    private int mChoosenTopWireIndex = 0;
    public List<Bonus> mBonusList = new List<Bonus>();
    private Texture2D _mAlertTextureForNote = null;
    private Rect _mAlertRectForNote;
    private int mSelectedLayerId = 0;
    /// <summary>
    /// The canvas references are static and Start looks them up only when mAlertDialogCanvas
    /// compares equal to null. A scene reload destroys the old canvases, and Unity's overloaded
    /// null check then reports them as null, which triggers a fresh lookup.
    /// </summary>
    public static GameObject mAlertDialogCanvas = null;
    public static GameObject mPauseDialogCanvas = null;
    public static GameObject mSubmitScoreCanvas = null;
    public static GameObject mGameOverDialog = null;
    public static GameObject mShowMsgDialog = null;

    public static GameObject mGameOverMsgCanvas = null;
    public static GameObject mGameOverTextMsgCanvas = null;

    public static GameObject mShowPickTopMostCanvas = null;
    public static GameObject mGameBestScoreAlert = null;
    public static GameObject mRateUsDialogCanvas = null;


    public static bool mIsShownTopScoreDialog = true;

    public static GameOverScript mGameOverScript = null;

    public static bool mIsShowRateUsDialog = true;

    /// <summary>
    /// Holds the live instance of the current level's wire layout; Start destroys the previous
    /// instance, if it still exists, before creating a new one.
    /// </summary>
    private static GameObject mLoadedGameWireGameObj = null;
    public static bool mShowAdsOnBack = false;

    /// <summary>
    /// Reserve wires that Start stores from obj50 down to obj1, so index 0 is obj50 and index 49 is
    /// obj1. They are kept here because GameObject.Find cannot locate them once they are inactive.
    /// </summary>
    private static System.Collections.ArrayList mArrayOfHiddenWires = new System.Collections.ArrayList();

    /// <summary>
    /// Lives in non-infinity modes. A wrong tap after the hint phase removes one and 0 ends the
    /// round; a 15-pick streak adds one back only while 2 or fewer remain. startNewGame resets it
    /// to 4.
    /// </summary>
    public static int mLifeCounter = 4;
    /// <summary>
    /// Target and progress survive scene reloads. Start compares them to choose between planning a
    /// new target (progress reached it, or the target is 0) and keeping the current one.
    /// </summary>
    public static int mTargetWire = 0;
    public static int mPickedWire = 0;

    /// <summary>
    /// Correct picks since the last coin award; the fifth pick awards coins and resets it.
    /// </summary>
    private static int mWireCouter = 0;
    /// <summary>
    /// Current streak of correct picks, which drives the bonuses at 5, 10 and 15. Any wrong tap
    /// resets it, and so does completing 15.
    /// </summary>
    private static int mPickedWireSounndCounter = 0;

    /// <summary>
    /// Set when the player closes the target dialog through startNewGameAndPlaySound; it turns on
    /// the top-wire animation and the final hint message.
    /// </summary>
    public bool mConfirmNotification = false;
    public static int mTargetTime = 0;


    /// <summary>
    /// In mode 4, mColor is the row that changeWireColor picks from GameModel.mColor, and
    /// mTargetColor is the integer in column 1 of that row, which HandleInput compares with the
    /// tapped wire's sprite name.
    /// </summary>
    public static int mTargetColor = 0;
    public static int mColor = 0;

    private bool mRunLoop = true;

    private bool mIsRefresh = false;

    private GameObject mTopMostGameObject;

    private const int ALLOWED_INSTRUCTIONS = 3;
    private int mPromoSelectedIndex = 0;

    private static bool mLevelSound1 = false;

    private Vector2 mTouchPos = new Vector2();
    private Vector2 mEndPos = new Vector2();
    private Vector3 TARGET = new Vector3(0, 0, 0);
    private Vector3 temp = new Vector3(0, 0, 0);
    private bool test1 = true;
    private GameObject pauseButtonType1 = null;
    private GameObject pauseButtonType2 = null;
    private bool mIsLoadingNextScreen = false;
    private bool mIsPlayedNotifySound;
    private bool mIsTimeOver;
    private bool mIsReadyToOver;
    private int mOverCounter;

    private Color m_Terrain;
    private int m_TerrainWidth;
    private int m_TerrainHeight;

    //ray touching ..........
    private Ray ray = new Ray();
    private bool touched = false;


    public static string test = null;
    
    private int _mAnnimationTime = 0;
    private bool _mShowPosAnnimation = false;

    /// <summary>
    /// Builds the round, and the order matters. Canvases are found while still active and then
    /// hidden. The wire prefab is instantiated before the obj1 to obj50 lookup so those objects
    /// exist. Score, coins and unlock progress are read before the target is planned, and the
    /// target dialog comes last.
    /// </summary>
    private void Start()
    {
        // Restarting the reserve count makes the reveal order begin at obj1 again.
        mTotalHiddenWires = TOTAL_HIDDEN_WIRES;
        //To show ads after back button pressed.
        mShowAdsOnBack = true;
        mGamePlayGlobal = this;
        _PageIndex = PageIndex.GamePlay;
        mGameOverScript = gameObject.GetComponent<GameOverScript>();
        // Keeps the device screen on during play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // A missing tagged audio object leaves the matching player field null; the exception is
        // swallowed so Start carries on.
        try
        {
            GameObject _AudioplayerObject = GameObject.FindGameObjectWithTag("AudioPlayer");
            _AudioPlayer = _AudioplayerObject.GetComponent<AudioPlayer>();
            _AudioPlayer1 = GameObject.FindGameObjectWithTag("AudioPlayer1").GetComponent<AudioPlayer>();
        }
        catch (Exception e)
        {
        }

        // With no top score saved for this mode yet, the best-score message is switched off, so a
        // first score is not announced as a record.
        if (PlayerPrefs.GetInt("mode_top_score" + GameModel.mGameModeId, 0) == 0)
        {
            mIsShownTopScoreDialog = false;
        }

        mIsLoadingNextScreen = false;
        GameModel.mSaveScore = false;

        // get hold of each canvas
        if (mAlertDialogCanvas == null)
        {
            // GameObject.Find returns only active objects, so each canvas must be active in the
            // scene when Start runs; each one is hidden right after its lookup.
            mAlertDialogCanvas = GameObject.Find("AlertDialogCanvas");
            mAlertDialogCanvas.SetActive(false);

            mPauseDialogCanvas = GameObject.Find("GamePauseCanvas");
            mPauseDialogCanvas.SetActive(false);

            mSubmitScoreCanvas = GameObject.Find("SubmitScoreDlg");
            mSubmitScoreCanvas.SetActive(false);

            mShowMsgDialog = GameObject.Find("ShowMsgDialog");
            mShowMsgDialog.SetActive(false);

            mGameOverDialog = GameObject.Find("GameOverCanvas");
            // Server data for the game-over screen is requested while its canvas is still active,
            // before it is hidden.
            mGameOverScript.requestServerData();
            mGameOverDialog.SetActive(false);

            mGameOverMsgCanvas = GameObject.Find("GameOverMsgCanvas");
            mGameOverTextMsgCanvas = GameObject.Find("GameOverTextMsgCanvas");
            GameObject mGameOverMsgImageObject = GameObject.Find("gameOverMsgImageObject");

            mShowPickTopMostCanvas = GameObject.Find("ShowPickTopMostCanvas");
            mShowPickTopMostCanvas.GetComponentInChildren<Text>().text = LanguageLoader.get_translation_by_key("pick_top_most_pencil");
            mShowPickTopMostCanvas.SetActive(false);
            mGameBestScoreAlert = GameObject.Find("BestScoreAlertMessage");
            mGameBestScoreAlert.SetActive(false);
            mRateUsDialogCanvas = GameObject.Find("RateUsDialogCanvas");
            mRateUsDialogCanvas.SetActive(false);
            Texture2D loadTextureAlert = null;

            // Mode 3 starts with the time-over picture and the other modes with the game-over
            // picture; showGameOverMsgDialog sets the picture again when the message appears.
            if (GameModel.mGameModeId == 3)
            {
                loadTextureAlert = Resources.Load("game/timeover") as Texture2D;
            }
            else
            {
                loadTextureAlert = Resources.Load("game/over") as Texture2D;
            }
            mGameOverMsgImageObject.GetComponent<Image>().sprite = Sprite.Create(loadTextureAlert, new Rect(0, 0, loadTextureAlert.width, loadTextureAlert.height), new Vector2(0.5f, 0.5f));
            mGameOverMsgCanvas.SetActive(false);
            mGameOverTextMsgCanvas.SetActive(false);
        }
        FontScore = new GUIStyle();
        // Font sizes scale with screen width against a 480-pixel reference, using integer
        // division: at 1080 pixels wide the score font is 20 × 1080 / 480 = 45.
        FontScore.fontSize = 20 * Screen.width / 480;
        FontLevel = new GUIStyle();

        if (GameModel.mGameModeId == 1)
        {
            FontLevel.fontSize = 30 * Screen.width / 480;
        }
        else
        {
            FontLevel.fontSize = 25 * Screen.width / 480;
        }

        _mHelpCounter = 0;

        mTexture = Resources.Load<Texture2D>("mainMenu/menu-bg");
        mTexturePaused = Resources.Load<Texture2D>("game/bg");
        mTextureBlack = Resources.Load<Texture2D>("game/blue");
        mBlack = Resources.Load<Texture2D>("mainMenu/blackbg");
        mTextureRed = Resources.Load<Texture2D>("game/red");

        // Rotates a stored promo index. A stored 0, 1 or 2 is used and the next value stored,
        // while a stored 3 yields 0 and stores 0, so successive runs use 0, 1, 2, 0, 0, 1, 2.
        mPromoSelectedIndex = PlayerPrefs.GetInt("PromoIndex", 0);

        if (mPromoSelectedIndex > 2)
        {
            mPromoSelectedIndex = 0;
            PlayerPrefs.SetInt("PromoIndex", mPromoSelectedIndex);
        }
        else
        {
            PlayerPrefs.SetInt("PromoIndex", mPromoSelectedIndex + 1);
        }

        mTextureBar = Resources.Load<Texture2D>("game/bar");
        if (GameModel.mGameModeId == 1)
        {
            mTextureBar = Resources.Load<Texture2D>("game/classicBar");
        }

        mTextureInfinityBar = Resources.Load<Texture2D>("game/infinityBar");

        mTextureCoinBar = Resources.Load<Texture2D>("game/coinBar");
        // Coin bar sits at the bottom-left corner, sized from its texture.
        mRectCoinBar = new Rect(0, Screen.height - ScaleY(mTextureCoinBar.height), ScaleX(mTextureCoinBar.width), ScaleY(mTextureCoinBar.height));

        if (mTargetCompleted == false)
        {
            if (GameModel.mGameModeId == 3)
            {
                mTextureTarget = Resources.Load<Texture2D>("game/tpopup");
            }
            else
            {
                mTextureTarget = Resources.Load<Texture2D>("game/tpopup1");
            }
        }
        else
        {
            mTextureTarget = Resources.Load<Texture2D>("game/tcompleted");
        }

        _mAlertTextureForNote = Resources.Load<Texture2D>("game/topmostpencil");
        _mAlertRectForNote = new Rect((Screen.width - AlertHandlerPlugin.ScaleX(_mAlertTextureForNote.width)) / 2, AlertHandlerPlugin.ScaleY(661 + 58), AlertHandlerPlugin.ScaleX(_mAlertTextureForNote.width), AlertHandlerPlugin.ScaleY(_mAlertTextureForNote.height));

        // Target popup starts off screen to the right, at x = width + ScaleX(100) and one third of
        // the screen height.
        mRectTarget = new Rect(Screen.width + ScaleX(100), Screen.height * 33 / 100, ScaleX(mTextureTarget.width), ScaleY(mTextureTarget.height));

        // HUD bar spans the full width and the top 6% of the screen.
        mRectBar = new Rect(0, 0, Screen.width, Screen.height * 6 / 100);

        mTextureOver = Resources.Load<Texture2D>("game/over");

        mTextureTimeOver = Resources.Load<Texture2D>("game/timeover");

        float width = ScaleX(mTextureOver.width);

        // The game-over picture starts above the screen at ScaleY(-200), centered horizontally;
        // Update slides it down once mIsGameOver is set.
        mRectOver = new Rect((Screen.width - width) / 2, ScaleY(-200), width, ScaleY(mTextureOver.height));
        mRect = new Rect(0, 0, Screen.width, Screen.height);

        mTextureUnlock = Resources.Load<Texture2D>("game/congratulation");
        mRectUnlock = new Rect((Screen.width - ScaleX(mTextureUnlock.width)) / 2, ScaleY(50), ScaleX(mTextureUnlock.width), ScaleY(mTextureUnlock.height));

        // Rotates the wire layout level. A stored 1 to 4 is used and the next value stored, while
        // a stored 5 yields level 1 and stores 1. From 1, runs use levels 1, 2, 3, 4, 1, 1, 2.
        selectedLevel = PlayerPrefs.GetInt("level", 1);
        if (selectedLevel > 4)
        {
            selectedLevel = 1;
            PlayerPrefs.SetInt("level", 1);
        }
        else
        {
            PlayerPrefs.SetInt("level", selectedLevel + 1);
        }

        if (mLoadedGameWireGameObj != null)
        {
            Destroy(mLoadedGameWireGameObj);
        }

        // The layout prefab name depends on the wire type (curved or plain) and the level, e.g.
        // "GameObjectPlain3".
        if (ChangeBg1.IsWireCurved(GameModel.mWireTypeMode))
        {
            mLoadedGameWireGameObj = Resources.Load("Prefebs/gameplay/GameObject" + selectedLevel) as GameObject;
        }
        else
        {
            mLoadedGameWireGameObj = Resources.Load("Prefebs/gameplay/GameObjectPlain" + selectedLevel) as GameObject;
        }

        // Replaces the prefab reference with its live instance, so the next Start destroys the
        // instance and not the asset.
        mLoadedGameWireGameObj = Instantiate(mLoadedGameWireGameObj);

        // Each reserve wire is found by exact name, stored, and then deactivated; Find runs a
        // second time for the SetActive call.
        mArrayOfHiddenWires.Clear();
        for (int i = TOTAL_HIDDEN_WIRES; i >= 1; i--)
        {
            mArrayOfHiddenWires.Add(GameObject.Find("obj" + i));
            GameObject.Find("obj" + i).SetActive(false);
        }

        // Score is kept per mode under a key made of the mode id and "Score", e.g. "2Score".
        GameModel.mScore = PlayerPrefs.GetInt(GameModel.mGameModeId + "Score", 0);

        // The starting coin balance, used when nothing is saved, is 1500 when
        // StartAdsHandler.IsFilePaid returns true and 0 otherwise.
        if (StartAdsHandler.IsFilePaid() == true)
        {
            GameModel.mCoinCounter = PlayerPrefs.GetInt("Coin", 1500);
        }
        else
        {
            GameModel.mCoinCounter = PlayerPrefs.GetInt("Coin", 0);
        }
        GameModel.mUnlockId = PlayerPrefs.GetInt("UnlockId", 0);

        // A new target is planned when progress has reached the old one or none is set. Mode 3 has
        // no target and only gets its message. An unfinished target, kept after a reload caused by
        // running out of wires, is left as it is.
        if (mPickedWire >= mTargetWire || mTargetWire == 0)
        {
            if (GameModel.mGameModeId != 3)
            {
                setGamePlan();
            }
            else
            {
                showTargetDialog();
            }

        }
        else
        {
            showTargetDialog();
        }

        // The first run of each mode in the app session starts the hint phase at count 1, and
        // later runs start at 100, past ALLOWED_INSTRUCTIONS.
        switch (GameModel.mGameModeId)
        {
            case 1: if (_mMode1 == 0)
                {
                    _mMode1 = 1;
                    mInstructionsCount = 1;
                }
                else
                {
                    mInstructionsCount = 100;
                }
                break;

            case 2: if (_mMode2 == 0)
                {
                    _mMode2 = 1;
                    mInstructionsCount = 1;
                }
                else
                {
                    mInstructionsCount = 100;
                }
                break;
            case 3: if (_mMode3 == 0)
                {
                    _mMode3 = 1;
                    mInstructionsCount = 1;
                }
                else
                {
                    mInstructionsCount = 100;
                }
                break;

            case 4: if (_mMode4 == 0)
                {
                    _mMode4 = 1;
                    mInstructionsCount = 1;
                }
                else
                {
                    mInstructionsCount = 100;
                }
                break;
        }
        // The guards in showTargetDialog (mIsShowInfinityDialog for mode 3, mIsShowingAlertDialog
        // for the rest) keep this second call from opening the dialog again.
        showTargetDialog();
    }

    /// <summary>
    /// Coroutine that shows a full-screen ad every 2.2 seconds while it runs; it has no exit
    /// condition, so it ends only when stopped or when this object is destroyed.
    /// </summary>
    private System.Collections.IEnumerator adTimer()
    {
        while (true)
        {
            yield return new WaitForSeconds(2.2f);
            RequestElnonorAdsFull.GetInstance().ShowInterstitial();
        }
    }

    public void hideBanner()
    {
        RequestElnonorAdsFull.GetInstance().HideBannerAd();
    }

    /// <summary>
    /// Called every Update frame. Unlock step n (0 to 6) needs at least 300 × (n + 1) coins, and
    /// the else-if chain advances at most one step per call, so 900 coins with UnlockId 0 unlock
    /// three steps on three successive frames. Each step sets mIsUnlockedMode, shows the message
    /// with sound 11, stores the new UnlockId and plays sound 0.
    /// </summary>
    public static void checkUnlockMode()
    {
        if (GameModel.mCoinCounter >= 300 && GameModel.mUnlockId == 0)
        {
            GameModel.mIsUnlockedMode = true;
            GamePlay.showPickTopMostPencilCanvas(LanguageLoader.get_translation_by_key("congrats_new_level_unlocked").ToUpper(), 11);
            GameModel.mUnlockId++;
            PlayerPrefs.SetInt("UnlockId", GameModel.mUnlockId);
            if (GameModel._isSoundEnabled)
            {
                AudioPlayer _AudioPlayer1 = GameObject.FindGameObjectWithTag("AudioPlayer1").GetComponent<AudioPlayer>();
                _AudioPlayer1.PlaySound(0, 1.0f);
            }
            mLevelSound1 = true;
        }
        else if (GameModel.mCoinCounter >= 600 && GameModel.mUnlockId == 1)
        {
            GameModel.mIsUnlockedMode = true;
            GamePlay.showPickTopMostPencilCanvas(LanguageLoader.get_translation_by_key("congrats_new_level_unlocked").ToUpper(), 11);
            GameModel.mUnlockId++;
            PlayerPrefs.SetInt("UnlockId", GameModel.mUnlockId);
            if (GameModel._isSoundEnabled)
            {
                AudioPlayer _AudioPlayer1 = GameObject.FindGameObjectWithTag("AudioPlayer1").GetComponent<AudioPlayer>();
                _AudioPlayer1.PlaySound(0, 1.0f);
            }
        }
        else if (GameModel.mCoinCounter >= 900 && GameModel.mUnlockId == 2)
        {
            GameModel.mIsUnlockedMode = true;
            GamePlay.showPickTopMostPencilCanvas(LanguageLoader.get_translation_by_key("congrats_new_level_unlocked").ToUpper(), 11);
            GameModel.mUnlockId++;
            PlayerPrefs.SetInt("UnlockId", GameModel.mUnlockId);
            if (GameModel._isSoundEnabled)
            {
                AudioPlayer _AudioPlayer1 = GameObject.FindGameObjectWithTag("AudioPlayer1").GetComponent<AudioPlayer>();
                _AudioPlayer1.PlaySound(0, 1.0f);
            }
        }
        else if (GameModel.mCoinCounter >= 1200 && GameModel.mUnlockId == 3)
        {
            GameModel.mIsUnlockedMode = true;
            GamePlay.showPickTopMostPencilCanvas(LanguageLoader.get_translation_by_key("congrats_new_level_unlocked").ToUpper(), 11);
            GameModel.mUnlockId++;
            PlayerPrefs.SetInt("UnlockId", GameModel.mUnlockId);
            if (GameModel._isSoundEnabled)
            {
                AudioPlayer _AudioPlayer1 = GameObject.FindGameObjectWithTag("AudioPlayer1").GetComponent<AudioPlayer>();
                _AudioPlayer1.PlaySound(0, 1.0f);
            }
        }
        else if (GameModel.mCoinCounter >= 1500 && GameModel.mUnlockId == 4)
        {
            GameModel.mIsUnlockedMode = true;
            GamePlay.showPickTopMostPencilCanvas(LanguageLoader.get_translation_by_key("congrats_new_level_unlocked").ToUpper(), 11);
            GameModel.mUnlockId++;
            PlayerPrefs.SetInt("UnlockId", GameModel.mUnlockId);
            if (GameModel._isSoundEnabled)
            {
                AudioPlayer _AudioPlayer1 = GameObject.FindGameObjectWithTag("AudioPlayer1").GetComponent<AudioPlayer>();
                _AudioPlayer1.PlaySound(0, 1.0f);
            }

        }
        else if (GameModel.mCoinCounter >= 1800 && GameModel.mUnlockId == 5)
        {
            GameModel.mIsUnlockedMode = true;
            GamePlay.showPickTopMostPencilCanvas(LanguageLoader.get_translation_by_key("congrats_new_level_unlocked").ToUpper(), 11);
            GameModel.mUnlockId++;
            PlayerPrefs.SetInt("UnlockId", GameModel.mUnlockId);
            if (GameModel._isSoundEnabled)
            {
                AudioPlayer _AudioPlayer1 = GameObject.FindGameObjectWithTag("AudioPlayer1").GetComponent<AudioPlayer>();
                _AudioPlayer1.PlaySound(0, 1.0f);
            }

        }
        else if (GameModel.mCoinCounter >= 2100 && GameModel.mUnlockId == 6)
        {
            GameModel.mIsUnlockedMode = true;
            GamePlay.showPickTopMostPencilCanvas(LanguageLoader.get_translation_by_key("congrats_new_level_unlocked").ToUpper(), 11);
            GameModel.mUnlockId++;
            PlayerPrefs.SetInt("UnlockId", GameModel.mUnlockId);
            if (GameModel._isSoundEnabled)
            {
                AudioPlayer _AudioPlayer1 = GameObject.FindGameObjectWithTag("AudioPlayer1").GetComponent<AudioPlayer>();
                _AudioPlayer1.PlaySound(0, 1.0f);
            }
        }
    }

    /// <summary>
    /// Plans a target from the mode and the stored GameState for the current wire type and mode.
    /// Keys join the wire type and mode ids, e.g. "GameState21". Mode 1 asks for 20, 35 or 50 wires
    /// in states 0 to 2 and the stored target after that. Mode 2 starts at 30 wires in 30 seconds.
    /// Mode 4 asks for 30% of the seconds as wires. Mode 3 gets no target here.
    /// </summary>
    public void setGamePlan()
    {

        mIsNotified = false;
        mIsShowingAlertDialog = false;

        // Progress and the clock restart with each new plan.
        mPickedWire = 0;
        mTimer = 0;

        if (GameModel.mGameModeId == 1)
        {
            int iGameMode1 = PlayerPrefs.GetInt("GameState" + GameModel.mWireTypeMode + "" + GameModel.mGameModeId, 0);
            if (iGameMode1 == 0)
            {
                mTargetWire = 20;
                PlayerPrefs.SetInt("TargetWire" + GameModel.mWireTypeMode + "" + GameModel.mGameModeId, mTargetWire);
            }
            else if (iGameMode1 == 1)
            {
                mTargetWire = 35;
                PlayerPrefs.SetInt("TargetWire" + GameModel.mWireTypeMode + "" + GameModel.mGameModeId, mTargetWire);
            }
            else if (iGameMode1 == 2)
            {
                mTargetWire = 50;
                PlayerPrefs.SetInt("TargetWire" + GameModel.mWireTypeMode + "" + GameModel.mGameModeId, mTargetWire);
            }
            else
            {
                mTargetWire = PlayerPrefs.GetInt("TargetWire" + GameModel.mWireTypeMode + "" + GameModel.mGameModeId, 0);
                PlayerPrefs.SetInt("TargetWire" + GameModel.mWireTypeMode + "" + GameModel.mGameModeId, mTargetWire);
            }
        }
        else if (GameModel.mGameModeId == 2)
        {
            int iGameMode1 = PlayerPrefs.GetInt("GameState" + GameModel.mWireTypeMode + "" + GameModel.mGameModeId, 0);
            if (iGameMode1 == 0)
            {
                mTargetWire = 30;
                mTargetTime = 30;
                PlayerPrefs.SetInt("TargetWire" + GameModel.mWireTypeMode + "" + GameModel.mGameModeId, mTargetWire);
                PlayerPrefs.SetInt("TargetTime" + GameModel.mWireTypeMode + "" + GameModel.mGameModeId, mTargetTime);


            }
            else
            {
                mTargetTime = PlayerPrefs.GetInt("TargetTime" + GameModel.mWireTypeMode + "" + GameModel.mGameModeId, 0);
                mTargetWire = PlayerPrefs.GetInt("TargetWire" + GameModel.mWireTypeMode + "" + GameModel.mGameModeId, 0);

                PlayerPrefs.SetInt("TargetWire" + GameModel.mWireTypeMode + "" + GameModel.mGameModeId, mTargetWire);
                PlayerPrefs.SetInt("TargetTime" + GameModel.mWireTypeMode + "" + GameModel.mGameModeId, mTargetTime);

            }
        }

        else if (GameModel.mGameModeId == 4)
        {
            int iGameMode1 = PlayerPrefs.GetInt("GameState" + GameModel.mWireTypeMode + "" + GameModel.mGameModeId, 0);
            if (iGameMode1 == 0)
            {
                mTargetTime = 30;
                // (30 × 30) / 100 = 9 wires of the target color.
                mTargetWire = (mTargetTime * 30) / 100;
                PlayerPrefs.SetInt("TargetTime" + GameModel.mWireTypeMode + "" + GameModel.mGameModeId, mTargetTime);
                // The target color must be chosen before showTargetDialog reads
                // GameModel.mColor[mColor] for its message.
                GamePlay.changeWireColor();

            }
            else
            {
                mTargetTime = PlayerPrefs.GetInt("TargetTime" + GameModel.mWireTypeMode + "" + GameModel.mGameModeId, 0);
                mTargetWire = (mTargetTime * 30) / 100;
                GamePlay.changeWireColor();
            }
        }
        showTargetDialog();

    }

    /// <summary>
    /// Coroutine countdown that lowers mTargetTime once per second until it reaches 0 and then ends
    /// the round; a value of 0 or less ends it at once.
    /// </summary>
    private System.Collections.IEnumerator startTimer()
    {
        while (mTargetTime > 0)
        {
            yield return new WaitForSeconds(1);
            mTargetTime--;
        }
        mIsGameOver = true;
    }

    /// <summary>
    /// Stops background music and plays dialog sound 9; the catch absorbs a missing player.
    /// </summary>
    public void playDialogAppearSound()
    {
        try
        {
            _AudioPlayer.StopSound();
            _AudioPlayer1.PlaySound(9, 1.0f);
        }
        catch (Exception e)
        {
        }
    }

    /// <summary>
    /// Opens the target alert once per scene load. It returns at once in mode 3 after the first
    /// showing, or when mIsNormalModePlayAgain is set. The text joins the translations of pick, the
    /// count, pencils or pencils_in, the seconds and, in mode 4, the target color name. Mode 3
    /// shows the infinity text instead.
    /// </summary>
    public void showTargetDialog()   // Requared Methods
    {
        if ((GameModel.mGameModeId == 3 && mIsShowInfinityDialog == false) || mIsNormalModePlayAgain == true)
        {
            return;
        }

        mIsShowInfinityDialog = false;

        if (GameModel._isSoundEnabled)
        {
            try
            {
                _AudioPlayer1.PlaySound(9, 1.0f);
            }
            catch (Exception e)
            {
            }
        }

        string str = null;

        if (mTargetCompleted == false)
        {
            str = "";
        }
        else
        {
            str = "";
        }

        // Mode 3 reaches this block only with wire type 13, and then none of the mode 1, 2 or 4
        // branches adds text, so str stays empty.
        if (GameModel.mGameModeId != 3 || GameModel.mWireTypeMode == 13)
        {
            if (GameModel.mGameModeId == 1)
            {
                str = str + LanguageLoader.get_translation_by_key("pick") + " " + mTargetWire.ToString() + " " + LanguageLoader.get_translation_by_key("pencils");
            }

            if (GameModel.mGameModeId == 2)
            {
                str = str + LanguageLoader.get_translation_by_key("pick") + " " + mTargetWire.ToString() + " " + LanguageLoader.get_translation_by_key("pencils_in") + " " + mTargetTime.ToString() + " " + LanguageLoader.get_translation_by_key("seconds");
            }

            if (GameModel.mGameModeId == 4)
            {
                str = str + LanguageLoader.get_translation_by_key("pick") + " " + mTargetWire.ToString() + " " + GetColorName(GameModel.mColor[mColor][2]) + " " + LanguageLoader.get_translation_by_key("pencils_in") + " " + mTargetTime.ToString() + " " + LanguageLoader.get_translation_by_key("seconds");
            }
        }

        if (GameModel.mGameModeId == 3 && mIsShowingAlertDialog == false)
        {
            mIsShowingAlertDialog = true;
            showAlertDialog(LanguageLoader.get_translation_by_key("this_mode_is_infinity"));

        }
        else if (mIsShowingAlertDialog == false)
        {
            mIsShowingAlertDialog = true;
            if (str != null)
            {
                showAlertDialog(str);
            }
        }
    }

    /// <summary>
    /// Maps a color label to its translation by case-insensitive substring, checked in the order
    /// red, green, sky, pink, purple, yellow. The first match wins, and a label with none of them
    /// yields the literal "Nothing".
    /// </summary>
    private string GetColorName(string aColorName)
    {
        if (aColorName.ToLower().Contains("red"))
        {
            return LanguageLoader.get_translation_by_key("red");
        }
        else if (aColorName.ToLower().Contains("green"))
        {
            return LanguageLoader.get_translation_by_key("green");
        }
        else if (aColorName.ToLower().Contains("sky"))
        {
            return LanguageLoader.get_translation_by_key("sky_blue");
        }
        else if (aColorName.ToLower().Contains("pink"))
        {
            return LanguageLoader.get_translation_by_key("pink");
        }
        else if (aColorName.ToLower().Contains("purple"))
        {
            return LanguageLoader.get_translation_by_key("purple");
        }
        else if (aColorName.ToLower().Contains("yellow"))
        {
            return LanguageLoader.get_translation_by_key("yellow");
        }
        return "Nothing";

    }

    /// <summary>
    /// Picks one of two color tables by GameModel.mIsChageColorType, which RelloadScene flips on
    /// each completed target, then a random row 0, 1 or 2 (integer Random.Range excludes the upper
    /// bound). Column 1 of that row must parse as an integer.
    /// </summary>
    public static void changeWireColor()  // Required Method
    {

        if (GameModel.mIsChageColorType)
        {
            GameModel.mColor = GameModel.mColorData2;
        }
        else
        {
            GameModel.mColor = GameModel.mColorData1;
        }
        mColor = UnityEngine.Random.Range(0, 3);
        mTargetColor = int.Parse(GameModel.mColor[mColor][1]);
    }

    /// <summary>
    /// Draws the HUD with the immediate-mode GUI on the GamePlay page, and draws nothing while
    /// IsDialogVisible reports a blocking screen. Score, progress, time and lives show only while
    /// the pick-top-most banner is hidden, and the coin bar hides while the best-score alert is up.
    /// Bonuses draw last, so they sit on top.
    /// </summary>
    private void OnGUI()
    {
        switch (_PageIndex)
        {
            case PageIndex.GamePlay:
                {
                    if (IsDialogVisible())
                    {
                        return;
                    }

                    if (mIsGameLoading)
                    {
                        GUI.DrawTexture(mRect, mTextureBlack);
                    }

                    if (!mShowPickTopMostCanvas.activeSelf)
                    {
                        // The red flash covers the screen in the frames after a wrong tap, but not
                        // under the game-over messages.
                        if (mIsWrongPress)
                        {
                            if (!mGameOverMsgCanvas.activeSelf && !mGameOverTextMsgCanvas.activeSelf)
                            {
                                GUI.DrawTexture(mRect, mTextureRed);
                            }

                        }
                        // Modes 2 and 4 show the score and picked/target in the bar, mode 1 only
                        // the score, and mode 3 the infinity bar with the score and pick count.
                        if (GameModel.mGameModeId != 3 && GameModel.mGameModeId != 1)
                        {
                            GUI.DrawTexture(mRectBar, mTextureBar);

                            GUI.Label(new Rect(ScaleX(380), ScaleY(15), ScaleX(200), ScaleY(60)), "<color=White>" + GetTextFromInt2(GameModel.mScore) + "</color>", FontScore);

                            GUI.Label(new Rect(ScaleX(120), ScaleY(15), ScaleX(200), ScaleY(100)), "<color=White>0" + mPickedWire + "/" + mTargetWire + "</color>", FontScore);

                        }
                        else if (GameModel.mGameModeId == 1)
                        {
                            GUI.DrawTexture(mRectBar, mTextureBar);
                            GUI.Label(new Rect(ScaleX(380), ScaleY(15), ScaleX(200), ScaleY(60)), "<color=White>" + GetTextFromInt2(GameModel.mScore) + "</color>", FontScore);
                        }
                        else
                        {
                            GUI.DrawTexture(mRectBar, mTextureInfinityBar);
                            if (GameModel.mScore >= 0)
                            {
                                GUI.Label(new Rect(ScaleX(370), ScaleY(15), ScaleX(200), ScaleY(60)), "<color=White>" + GetTextFromInt2(GameModel.mScore) + "</color>", FontScore);
                            }
                            else
                            {
                                // GetTextFromInt2 drops the sign, so the minus is added here; the
                                // mode 3 score goes below zero after wrong taps (−4 each).
                                GUI.Label(new Rect(ScaleX(370), ScaleY(15), ScaleX(200), ScaleY(60)), "<color=White>-" + GetTextFromInt2(GameModel.mScore) + "</color>", FontScore);
                            }

                            if (GameModel.mScore >= 0)
                            {
                                GUI.Label(new Rect(ScaleX(200), ScaleY(15), ScaleX(200), ScaleY(60)), "<color=White>" + GetTextFromInt2(GameModel.mScore) + "</color>", FontScore);
                            }
                            else
                            {
                                GUI.Label(new Rect(ScaleX(200), ScaleY(15), ScaleX(200), ScaleY(60)), "<color=White>-" + GetTextFromInt2(GameModel.mScore) + "</color>", FontScore);
                            }
                            if (mPickedWire < 9)
                            {
                                GUI.Label(new Rect(ScaleX(50), ScaleY(15), ScaleX(200), ScaleY(100)), "<color=White>0" + mPickedWire + "</color>", FontScore);
                            }
                            else
                            {
                                GUI.Label(new Rect(ScaleX(50), ScaleY(15), ScaleX(200), ScaleY(100)), "<color=White>0" + mPickedWire + "</color>", FontScore);
                            }
                        }

                        if (GameModel.mGameModeId != 3)
                        {
                            // Even modes (2 and 4) show the time left, clamped to 00:00:00 once
                            // the clock passes the target.
                            if (GameModel.mGameModeId % 2 == 0)
                            {
                                if ((int)(mTargetTime - mTimer) < 0)
                                {
                                    GUI.Label(new Rect(ScaleX(250), ScaleY(15), ScaleX(200), ScaleY(100)), "<color=White>00:00:00</color>", FontScore);
                                }
                                else
                                {
                                    // Example: with a target of 30 and a clock of 12.4, (int)17.6
                                    // gives 17 and the label reads 00:00:17.
                                    GUI.Label(new Rect(ScaleX(250), ScaleY(15), ScaleX(200), ScaleY(100)), "<color=White>" + Convert_Time((int)(mTargetTime - mTimer)) + "</color>", FontScore);
                                }
                            }
                            else if (GameModel.mGameModeId != 1)
                            {
                                if (mPickedWire > 9)
                                {
                                    GUI.Label(new Rect(ScaleX(250), ScaleY(15), ScaleX(200), ScaleY(100)), "<color=White>" + mPickedWire + "/" + mTargetWire + "</color>", FontScore);
                                }
                                else
                                {
                                    GUI.Label(new Rect(ScaleX(250), ScaleY(15), ScaleX(200), ScaleY(100)), "<color=White>0" + mPickedWire + "/" + mTargetWire + "</color>", FontScore);
                                }
                            }
                            else
                            {
                                if (mPickedWire > 9)
                                {
                                    GUI.Label(new Rect(ScaleX(220), ScaleY(15), ScaleX(200), ScaleY(100)), "<color=White>" + mPickedWire + "/" + mTargetWire + "</color>", FontScore);
                                }
                                else
                                {
                                    GUI.Label(new Rect(ScaleX(220), ScaleY(15), ScaleX(200), ScaleY(100)), "<color=White>0" + mPickedWire + "/" + mTargetWire + "</color>", FontScore);
                                }
                            }
                            // Lives are drawn with a leading zero, e.g. "04".
                            GUI.Label(new Rect(ScaleX(40), ScaleY(15), ScaleX(200), ScaleY(100)), "<color=White>0" + mLifeCounter + "</color>", FontScore);
                        }
                    }

                    if (!mGameBestScoreAlert.activeSelf)
                    {
                        GUI.DrawTexture(mRectCoinBar, mTextureCoinBar);
                        // The coin count sits inside the bottom bar at 96.3% of the screen height,
                        // padded to five digits.
                        GUI.Label(new Rect(ScaleX(45), (Screen.height * 96.3f) / 100f, ScaleX(200), ScaleY(100)), "<color=White>" + GetTextFromInt(GameModel.mCoinCounter) + "</color>", FontScore);
                    }

                    for (int iTemp = 0; iTemp < mBonusList.Count; iTemp++)
                    {
                        mBonusList[iTemp].onGui();
                    }

                }
                break;

            case PageIndex.GamePaused:
                {
                }
                break;
        }
    }

    /// <summary>
    /// Hides the banner ad while the rate-us dialog is visible and shows it again when the dialog
    /// closes.
    /// </summary>
    public void rateUsDialogEvent(bool aIsVisible)
    {
        if (aIsVisible == true)
        {
            RequestElnonorAdsFull.GetInstance().HideBannerAd();
        }
        else
        {
            RequestElnonorAdsFull.GetInstance().ShowBannerAds(false);
        }
    }

    private void ButtonClicked(int aId)
    {
    }

    /// <summary>
    /// Coroutine that hides the picked wire after 0.3 seconds and clears its own handle.
    /// </summary>
    private System.Collections.IEnumerator fadeOut()
    {
        yield return new WaitForSeconds(0.3f);
        mTopWire.SetActive(false);
        mFadeEnumerator = null;
    }

    /// <summary>
    /// Per-frame driver. It records best scores, sets the page from the open canvases and handles
    /// Escape. In GamePlay it then runs hints, unlocks, bonus motion, the game-over slide, scene
    /// reloads, removal of the picked wire, the timed-mode clock and touch input, in that order.
    /// Input comes after the wire step, so a pick made in one frame is first hidden in the next.
    /// </summary>
    private void Update()
    {
        setLocalTopScore();
        if (IsGameInPaused())
        {
            _PageIndex = PageIndex.GamePaused;
        }
        else
        {
            _PageIndex = PageIndex.GamePlay;
        }

        if (GameModel.mSaveScore == true)
        {
            GameModel.mSaveScore = false;
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // With the game-over, pause or target dialog open, Escape leaves for GameOption.
            // Static progress is cleared first because static fields survive the scene load.
            if (mGameOverDialog.activeSelf || mPauseDialogCanvas.activeSelf || mAlertDialogCanvas.activeSelf)
            {
                mIsLoadingNextScreen = true;
                MainMenuHandler.PlaySoundFunction1(0, true, 1.0f);
                GameObject.FindGameObjectWithTag("ElnonorPopupAdsTag").GetComponent<TextureLoader>().reloadTexture();
                mPickedWire = 0;
                mLifeCounter = 0;
                mTimer = 0;
                mTargetTime = 0;
                mTargetColor = 0;
                mTargetWire = 0;
                mIsNotified = false;
                mTargetCompleted = false;
                mGamePlayGlobal = null;
                RequestElnonorAdsFull.GetInstance().HideBannerAd();
                Application.LoadLevel("GameOption");
                return;
            }

            // During play, Escape opens the game-over dialog in mode 3 (titled as a pause there)
            // and the pause dialog in the other modes.
            if (_PageIndex == PageIndex.GamePlay)
            {
                _PageIndex = PageIndex.GamePaused;
                if (GameModel.mGameModeId == 3)
                {
                    showGameOverDialog();
                }
                else
                {
                    showGamePauseDialog();
                }
            }
        }

        switch (_PageIndex)
        {
            case PageIndex.GamePlay:
                {
                    // A touch that begins while the target or pause dialog is open ends the frame
                    // here, so it cannot count as a tap on a wire.
                    if (mAlertDialogCanvas.activeSelf || mPauseDialogCanvas.activeSelf)
                    {
                        if (Input.touchCount > 0)
                        {
                            if (Input.GetTouch(0).phase == TouchPhase.Began)
                            {
                                return;
                            }
                        }
                    }

                    //TO SHOW top wire
                    if (mTopWireIndex >= 127 && mInstructionsCount <= ALLOWED_INSTRUCTIONS)
                    {
                        // During the hint phase, the first four wires (obj130 to obj127) have
                        // their animator turned on once the target dialog has been confirmed; a
                        // missing object or animator is ignored.
                        if (mConfirmNotification)
                        {
                            try
                            {
                                GameObject mObject = GameObject.Find("obj" + mTopWireIndex);
                                if (!mObject.GetComponentInChildren<Animator>().enabled)
                                {
                                    mObject.GetComponentInChildren<Animator>().enabled = true;
                                }
                            }
                            catch (Exception e)
                            {
                            }
                        }

                    }

                    //TO SHOW NEW LEVEL DIALOG 
                    checkUnlockMode();

                    // The unlock state stays on for about 150 frames after an unlock and then
                    // clears.
                    if (GameModel.mIsUnlockedMode == true)
                    {
                        GameModel.mUnlockCounter++;
                        if (GameModel.mUnlockCounter > 150)
                        {
                            GameModel.mUnlockCounter = 0;
                            GameModel.mIsUnlockedMode = false;
                        }
                    }

                    //TO SHOW BONUS TEXT
                    for (int iTemp = 0; iTemp < mBonusList.Count; iTemp++)
                    {
                        // Each bonus moves itself, and it is dropped once its rect rises above
                        // −ScaleY(200).
                        mBonusList[iTemp].update();
                        if (mBonusList[iTemp].mRect.y < -ScaleY(200))
                        {
                            // Stepping the index back after RemoveAt keeps the following bonus
                            // from being skipped.
                            mBonusList.RemoveAt(iTemp);
                            iTemp--;
                        }
                    }

                    //TO SHOW GAME OVER DIALOG
                    if (mIsGameOver == true)
                    {
                        // for showing over screen first ...
                        if (mRectOver.y > (Screen.height - mRectOver.height) / 2)
                        {
                            // Once the game-over picture has slid below the vertical center, the
                            // round is marked ready to end.
                            mIsReadyToOver = true;
                        }
                        else
                        {
                            // Each frame moves the picture by Screen.height × ScaleY(1.6) / 100
                            // pixels, which is 12.8 pixels on an 800-pixel-high screen.
                            mRectOver.y = mRectOver.y + (Screen.height * AlertHandlerPlugin.ScaleY(1.6f)) / 100;
                        }
                    }

                    if (mIsReadyToOver == true)
                    {
                        // While ready to end, the target flag is cleared and a new single color id
                        // from 1 to 7 is drawn every frame.
                        mOverCounter++;
                        mTargetCompleted = false;
                        GameModel.mSingleColorId = UnityEngine.Random.Range(1, 8);
                    }

                    

                    //TO REFRESH GAME SCREEN
                    if (mIsTagetComplete == true && GetComponent<AudioSource>().isPlaying == false)
                    {
                        // The reload waits until this object's AudioSource has stopped, so the
                        // pick sound finishes first. RelloadScene sets both mIsTagetComplete and
                        // mIsRefresh, and running out of wires also sets mIsRefresh.
                        GameModel.mSingleColorId = UnityEngine.Random.Range(1, 8);
                        Application.LoadLevel("GamePlay");
                    }

                    if (mIsRefresh == true && GetComponent<AudioSource>().isPlaying == false)
                    {
                        GameModel.mSingleColorId = UnityEngine.Random.Range(1, 8);
                        Application.LoadLevel("GamePlay");
                    }

                    // A picked wire leaves over two frames. First it is hidden; in the next frame
                    // the index moves to the next wire, one reserve wire is revealed, input is
                    // unlocked and RelloadScene checks the target.
                    if (mTopWire != null)
                    {
                        if (mTopWire.activeSelf == true)
                        {
                            mTopWire.SetActive(false);
                        }
                        else
                        {
                            mTopWire.SetActive(false);
                            mTopWireIndex--;

                            // mTotalHiddenWires starts at 50, so the first reveal is index 49
                            // (obj1), then obj2 and so on; after 50 picks no more reserve wires
                            // appear.
                            if (mTotalHiddenWires >= 1)
                            {
                                (mArrayOfHiddenWires[mTotalHiddenWires - 1] as GameObject).SetActive(true);
                                mTotalHiddenWires--;
                            }

                            _mTopLayerGameObj = null;
                            mTopWire = null;
                            mIsPressed = false;
                            RelloadScene();
                        }

                    }
                    // show notification addition for skiping wire.......
                    if (mTopWireIndex == 0)
                    {
                        // With every wire used and the target not met, the scene reloads and keeps
                        // the static progress; mIsNormalModePlayAgain stops the reload from
                        // showing the target dialog again.
                        if (!mIsTagetComplete)
                        {
                            mIsRefresh = true;
                            mIsNormalModePlayAgain = true;
                        }
                        else
                        {
                            mIsNormalModePlayAgain = false;
                        }
                    }
                    // Only even mode ids (2 and 4) are timed.
                    if (GameModel.mGameModeId % 2 == 0)
                    {
                        // The clock stands still while loading or while the target dialog is open.
                        if (mIsGameLoading == false && mAlertDialogCanvas.activeSelf == false)
                        {
                            mTimer = mTimer + Time.deltaTime;
                        }
                        // Time running out ends the round once. mIsTimeOver selects the time-over
                        // message, and the coin and streak counters restart.
                        if (mTimer >= mTargetTime && mIsGameOver == false)
                        {
                            mIsGameOver = true;
                            mIsTimeOver = true;
                            mWireCouter = 0;
                            mPickedWireSounndCounter = 0;
                            showGameOverMsgDialog();
                        }
                    }
                    
                    // Touch input is handled only when no wrong-tap flash, loading or reload is in
                    // progress; the other frames count toward clearing the wrong-tap state.
                    if (mIsWrongPress == false && mIsGameLoading == false && mIsRefresh == false)
                    {
                        HandleInput();
                    }
                    else
                    {
                        mWrongCounter++;
                    }
                    // After a wrong tap, input stays off until the counter passes 10, which is 11
                    // frames, and the red flash lasts just as long.
                    if (mWrongCounter > 10)
                    {
                        mIsWrongPress = false;
                        mWrongCounter = 0;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Treats the transform's position as the rect center and its rect size times lossyScale as the
    /// size. A 100×50 rect at scale 2 centered at (300, 200) gives x 200, y 150, width 200, height
    /// 100.
    /// </summary>
    public static Rect RectTransformToScreenSpace(RectTransform transform)
    {
        Vector2 size = Vector2.Scale(transform.rect.size, transform.lossyScale);
        return new Rect((Vector2)transform.position - (size * 0.5f), size);
    }

    /// <summary>
    /// Projects two corners of the bounds through the main camera and flips y, because GUI space
    /// counts y downward from the top, giving a rect that OnGUI can use.
    /// </summary>
    public Rect BoundsToScreenRect(Bounds bounds)
    {
        // Get min and max xy positions of the top down bounding box of the object (x right, y up)
        var min = Camera.main.WorldToScreenPoint(new Vector3(bounds.min.x, bounds.max.y));
        var max = Camera.main.WorldToScreenPoint(new Vector3(bounds.max.x, bounds.min.y));

        // Screen Space is defined in pixels with the origin at the bottom left (y down)
        return new Rect(min.x, Screen.height - min.y, max.x - min.x, min.y - max.y);
    }

    /// <summary>
    /// Handles at most one new touch per frame. The first collider under the touch whose object
    /// name contains "obj" plus mTopWireIndex is a correct pick, and any other touch is a wrong
    /// tap. Correct picks add score, progress, coins and streak bonuses, then lock input until
    /// Update removes the wire. Wrong taps cost a life, or 4 points in mode 3.
    /// </summary>
    public void HandleInput()
    {
        //To disable further clicks while popup.
        if (mIsPressed || mIsTagetComplete || mIsGameOver)
        {
            return;
        }

        if (Input.touchCount > 0)
        {

            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                if (IsDialogVisible())
                {
                    return;
                }

                // The touch is moved into world space for the 2D overlap test. Every collider at
                // that point is checked, so the top wire counts even when other colliders overlap
                // it.
                Vector3 mPos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
                Vector2 touchPos = new Vector2(mPos.x, mPos.y);

                Collider2D[] mColliders2D = Physics2D.OverlapPointAll(touchPos);
                Collider2D mTouchCollider2D = null;

                for (int i = 0; i < mColliders2D.Length; i++)
                {
                    mTouchCollider2D = mColliders2D[i];
                    if (mTouchCollider2D.gameObject.name.Contains("obj" + mTopWireIndex))
                    {
                        break;
                    }
                    else
                    {
                        mTouchCollider2D = null;
                    }
                }

                // Unity's bool conversion makes a collider that is null or already destroyed count
                // as a miss.
                if (mTouchCollider2D)
                {
                    //show first time notification.
                    if (mInstructionsCount <= ALLOWED_INSTRUCTIONS)
                    {
                        // The ready message appears on the pick made while the count equals 3,
                        // just before the increment ends the hint phase.
                        if (mConfirmNotification || GameModel.mGameModeId == 3)
                        {
                            if (mInstructionsCount == ALLOWED_INSTRUCTIONS)
                            {
                                GamePlay.showPickTopMostPencilCanvas(LanguageLoader.get_translation_by_key("you_are_ready_to_go").ToUpper(), 11);
                            }
                        }
                    }

                    mChoosenTopWireIndex = mTopWireIndex;
                    mInstructionsCount++;
                    // Reaching more than seven correct picks in this scene, counted since the last
                    // loss of all lives, stores the GoodPlayer flag.
                    mCorrectPencilPickCount++;
                    if(mCorrectPencilPickCount > 7)
                    {
                        PlayerPrefs.SetInt("GoodPlayer",1);
                    }

                    mTopWire = mTouchCollider2D.transform.gameObject;


                    string mColorCode = string.Empty;

                    // The wire's sprite name carries its color code; the code stays empty when the
                    // wire has no SpriteRenderer.
                    SpriteRenderer mSpriteRenderer = mTopWire.GetComponentInChildren<SpriteRenderer>();
                    if (mSpriteRenderer != null)
                    {
                        mColorCode = mSpriteRenderer.sprite.name;
                    }

                    if (GameModel.mGameModeId != 3)
                    {
                        GameModel.mScore += 2;
                    }
                    else
                    {
                        GameModel.mScore += 2;
                    }

                    if (GameModel._isSoundEnabled)
                    {
                        GetComponent<AudioSource>().clip = mClip[4];
                        GetComponent<AudioSource>().loop = false;
                        GetComponent<AudioSource>().Play();
                    }


                    // Score is saved after every change, so a reload or restart picks it up again.
                    PlayerPrefs.SetInt(GameModel.mGameModeId + "Score", GameModel.mScore);
                    Debug.Log("Wire counter ___________________" + mWireCouter);
                    mWireCouter++;

                    // In mode 4, only wires whose sprite name parses to mTargetColor count toward
                    // the target, and int.Parse throws if the name is not an integer. Other wires
                    // still add points and count toward coins.
                    if (GameModel.mGameModeId == 4)
                    {
                        if (int.Parse(mColorCode) == mTargetColor)
                        {
                            mPickedWire++;
                        }
                    }
                    else
                    {
                        mPickedWire++;
                    }
                    
                    // Every fifth pick pays coins, fewer as GameModel.mTotalCoins grows: 3 up to
                    // 600, 2 up to 1500 and 1 above that. Example: at 700 total coins, five picks
                    // add 2.
                    if (GameModel.mTotalCoins <= 600)
                    {
                        if (mWireCouter == 5)
                        {
                            mWireCouter = 0;
                            GameModel.mCoinCounter += 3;
                            PlayerPrefs.SetInt("Coin", GameModel.mCoinCounter);
                        }
                    }
                    else if (GameModel.mTotalCoins <= 1500)
                    {
                        if (mWireCouter == 5)
                        {
                            mWireCouter = 0;
                            GameModel.mCoinCounter += 2;
                            PlayerPrefs.SetInt("Coin", GameModel.mCoinCounter);
                        }
                    }
                    else if (mWireCouter == 5)
                    {
                        mWireCouter = 0;
                        GameModel.mCoinCounter += 1;
                        PlayerPrefs.SetInt("Coin", GameModel.mCoinCounter);
                    }
                    
                    // Streak milestones: 5 and 10 give mode 3 bonuses of 5 and 10 points. At 15,
                    // mode 3 gets 15 points and other modes may regain a life. The streak then
                    // restarts.
                    mPickedWireSounndCounter++;
                    if (mPickedWireSounndCounter == 5)
                    {
                        //show bonus 
                        if (GameModel.mGameModeId == 3)
                        {
                            GameModel.mScore += 5;
                            mBonusList.Add(new Bonus(1));
                            PlayerPrefs.SetInt(GameModel.mGameModeId + "Score", GameModel.mScore);
                        }
                        if (GameModel._isSoundEnabled && _mSoundPlayCondition)
                        {
                            AudioPlayer _AudioPlayer1 = GameObject.FindGameObjectWithTag("AudioPlayer1").GetComponent<AudioPlayer>();
                            _AudioPlayer1.PlaySound(3, 1.0f);
                        }

                    }

                    else if (mPickedWireSounndCounter == 10)
                    {
                        if (GameModel.mGameModeId == 3)
                        {
                            mBonusList.Add(new Bonus(2));
                            GameModel.mScore += 10;
                            PlayerPrefs.SetInt(GameModel.mGameModeId + "Score", GameModel.mScore);
                        }
                        if (GameModel._isSoundEnabled && _mSoundPlayCondition)
                        {
                            AudioPlayer _AudioPlayer1 = GameObject.FindGameObjectWithTag("AudioPlayer1").GetComponent<AudioPlayer>();
                            _AudioPlayer1.PlaySound(4, 1.0f);
                        }
                    }
                    else if (mPickedWireSounndCounter == 15)
                    {
                        if (GameModel.mGameModeId == 3)
                        {
                            mBonusList.Add(new Bonus(3));
                            GameModel.mScore += 15;
                            PlayerPrefs.SetInt(GameModel.mGameModeId + "Score", GameModel.mScore);
                            if (GameModel._isSoundEnabled)
                            {
                                AudioPlayer _AudioPlayer1 = GameObject.FindGameObjectWithTag("AudioPlayer1").GetComponent<AudioPlayer>();
                                _AudioPlayer1.PlaySound(5, 1.0f);
                            }
                        }
                        else if (GameModel.mGameModeId != 3)
                        {
                            // Outside mode 3, the 15-pick streak restores a life only when 2 or
                            // fewer remain, so bonuses can raise lives to 3 at most.
                            if (mLifeCounter <= 2)
                            {
                                mBonusList.Add(new Bonus(4));
                                mLifeCounter++;
                                if (GameModel._isSoundEnabled)
                                {
                                    AudioPlayer _AudioPlayer1 = GameObject.FindGameObjectWithTag("AudioPlayer1").GetComponent<AudioPlayer>();
                                    _AudioPlayer1.PlaySound(2, 1.0f);
                                }
                            }
                        }

                        if (GameModel._isSoundEnabled)
                        {
                            // Flipping this flag makes the 5- and 10-pick sounds play only on
                            // every other streak cycle.
                            _mSoundPlayCondition = !_mSoundPlayCondition;
                            _AudioPlayer.PlaySound(4, 1.0f);
                        }
                        mPickedWireSounndCounter = 0;
                    }

                    // Locks input until Update has removed the picked wire.
                    mIsPressed = true;
                    return;
                }
                else
                {

                    // A touch that hits no top wire counts as a wrong tap: it starts the red
                    // flash, breaks the streak and plays the miss clip.
                    if (mTopWireIndex >= 0 && mIsPressed == false)
                    {
                        mIsWrongPress = true;
                        mPickedWireSounndCounter = 0;
                        if (GameModel.mGameModeId != 3)
                        {
                            //show notification addition for wrong wire.....

                            if (mInstructionsCount > ALLOWED_INSTRUCTIONS)
                            {
                                // Past the hint phase a wrong tap costs a life; during the hints
                                // it only shows the pick-top-most banner.
                                mLifeCounter--;
                            }
                            else
                            {
                                if (mShowPickTopMostCanvas.activeSelf == false)
                                {
                                    showPickTopMostPencilCanvas(LanguageLoader.get_translation_by_key("pick_top_most_pencil").ToUpper(), 10);
                                }
                            }
                            // At 0 lives the music stops, the loss clip plays and the round ends;
                            // the game-over message's sound callback later opens the game-over
                            // dialog.
                            if (mLifeCounter == 0)
                            {
                                if (_AudioPlayer != null)
                                {
                                    _AudioPlayer.StopSound();
                                }
                                if (GameModel._isSoundEnabled)
                                {
                                    GetComponent<AudioSource>().clip = mClip[6];
                                    GetComponent<AudioSource>().loop = false;
                                    GetComponent<AudioSource>().Play();
                                }
                                mCorrectPencilPickCount = 0;
                                mIsGameOver = true;
                                showGameOverMsgDialog();
                                mWireCouter = 0;
                                mPickedWireSounndCounter = 0;
                            }
                        }
                        else
                        {
                            // Mode 3 has no lives, so a wrong tap costs 4 points and shows a
                            // penalty bonus; the score can go below zero.
                            GameModel.mScore -= 4;
                            mBonusList.Add(new Bonus(5));
                            PlayerPrefs.SetInt(GameModel.mGameModeId + "Score", GameModel.mScore);
                        }

                        if (GameModel._isSoundEnabled)
                        {
                            GetComponent<AudioSource>().clip = mClip[3];
                            GetComponent<AudioSource>().loop = false;
                            GetComponent<AudioSource>().Play();
                        }
                    }

                }
            }
        }
    }

    /// <summary>
    /// Runs after each picked wire is removed. When progress reaches the target outside mode 3, it
    /// flips the color table, writes the next target to PlayerPrefs, advances GameState and flags a
    /// reload, and the next Start reads those values. Mode 1 adds 5 wires from state 2 on (50 →
    /// 55). Mode 2 adds 30 wires and 30 seconds (30/30 → 60/60). Mode 4 adds 30 seconds (60 seconds
    /// → 18 wires).
    /// </summary>
    public void RelloadScene()  // change wire color and mtargetwire and state
    {
        if (mPickedWire >= mTargetWire && GameModel.mGameModeId != 3)
        {
            GameModel.mIsChageColorType = !GameModel.mIsChageColorType;
            if (GameModel.mGameModeId == 1)
            {
                int iGameMode1 = PlayerPrefs.GetInt("GameState" + GameModel.mWireTypeMode + "" + GameModel.mGameModeId, 0);
                if (iGameMode1 > 1)
                {
                    PlayerPrefs.SetInt("TargetWire" + GameModel.mWireTypeMode + "" + GameModel.mGameModeId, mTargetWire + 5);
                }
            }
            else if (GameModel.mGameModeId == 2)
            {
                PlayerPrefs.SetInt("TargetWire" + GameModel.mWireTypeMode + "" + GameModel.mGameModeId, mTargetWire + 30);
                PlayerPrefs.SetInt("TargetTime" + GameModel.mWireTypeMode + "" + GameModel.mGameModeId, mTargetTime + 30);

            }
            else if (GameModel.mGameModeId == 4)
            {
                PlayerPrefs.SetInt("TargetTime" + GameModel.mWireTypeMode + "" + GameModel.mGameModeId, mTargetTime + 30);
            }
            mTargetCompleted = true;
            int state = PlayerPrefs.GetInt("GameState" + GameModel.mWireTypeMode + "" + GameModel.mGameModeId, 0);
            PlayerPrefs.SetInt("GameState" + GameModel.mWireTypeMode + "" + GameModel.mGameModeId, state + 1);
            mWireCouter = 0;
            mPickedWireSounndCounter = 0;
            mIsTagetComplete = true;
            mIsNormalModePlayAgain = false;
            mIsRefresh = true;
        }
    }

    /// <summary>
    /// Maps a screen pixel to world space, spanning x from −2.4 to 2.4 across the width and y from
    /// 4 down to −4 across the height. On a 480×800 screen, (240, 400) maps to (0, 0).
    /// </summary>
    public Vector3 setParticalPos(float aX, float aY)
    {
        Vector3 mPos = new Vector3(0, 0, 0);
        float anScreenMaxY = 4f;
        float anMinX = -2.4f;

        float anMoveX = 4.8f / Screen.width;
        float anMoveY = 8.0f / Screen.height;

        float anNewX = anMinX - (aX * anMoveX * (-1.0f));
        float anNewY = anScreenMaxY - (aY * anMoveY);
        mPos.x = anNewX;
        mPos.y = anNewY;
        return mPos;
    }

    /// <summary>
    /// Scales a length made for a 480-pixel-wide screen; the result equals x × Screen.width / 480,
    /// so ScaleX(100) is 225 at 1080 pixels wide.
    /// </summary>
    private float ScaleX(float x)  // set width size
    {
        float move = (Screen.width - 480) / 480f * 100;
        float tx = (x * move) / 100;
        return x + tx;
    }
    /// <summary>
    /// Same scaling against an 800-pixel-high reference; ScaleY(100) is 240 on a 1920-pixel-high
    /// screen.
    /// </summary>
    private float ScaleY(float y)  // set height size
    {
        float move = (Screen.height - 800) / 800f * 100;
        float ty = (y * move) / 100;
        return y + ty;
    }

    /// <summary>
    /// Angle in degrees, from −180 to 180, of the vector pointing from the destination to the
    /// source.
    /// </summary>
    private double getAngle(float aSourceX, float aSourceY, float aDestiX, float aDestiY)  // get angle
    {
        return Mathf.Atan2(aSourceY - aDestiY, aSourceX - aDestiX) * Rad2Deg;
    }



    /// <summary>
    /// Formats seconds as HH:MM:SS with two-digit fields. The hour uses integer division before
    /// Floor. Example: 3725 gives 1 hour, remainder 125, 2 minutes and 5 seconds, so "01:02:05".
    /// </summary>
    private string Convert_Time(int sec)   // simple calculate s to HMS
    {
        double hours = Mathf.Floor(sec / 3600);
        double remainder = sec % 3600;
        double minutes = Mathf.Floor((float)(remainder / 60.0));
        double seconds = Mathf.Ceil((float)(remainder % 60));

        return (hours < 10 ? "0" + hours.ToString() : hours.ToString()) + ":" +
                (minutes < 10 ? "0" + minutes.ToString() : minutes.ToString()) + ":" +
                 (seconds < 10 ? "0" + seconds.ToString() : seconds.ToString());

    }

    /// <summary>
    /// Left-pads the coin count to five digits, e.g. 42 becomes "00042"; numbers of five or more
    /// digits are unchanged.
    /// </summary>
    private string GetTextFromInt(int score)  // zero-padded coin text
    {
        string mScore = "" + score;
        if (mScore.Length == 1)
        {
            mScore = "0000" + mScore;
        }
        else if (mScore.Length == 2)
        {
            mScore = "000" + mScore;
        }
        else if (mScore.Length == 3)
        {
            mScore = "00" + mScore;
        }
        else if (mScore.Length == 4)
        {
            mScore = "0" + mScore;
        }
        return mScore;

    }

    /// <summary>
    /// Pads the absolute score to eight digits, e.g. 1234 becomes "00001234" and −40 becomes
    /// "00000040"; OnGUI adds the minus sign itself.
    /// </summary>
    private string GetTextFromInt2(int score) // convert int score to string format
    {
        score = Mathf.Abs(score);
        string mScore = "" + score;
        if (mScore.Length == 1)
        {
            mScore = "0000000" + mScore;
        }
        else if (mScore.Length == 2)
        {
            mScore = "000000" + mScore;
        }
        else if (mScore.Length == 3)
        {
            mScore = "00000" + mScore;
        }
        else if (mScore.Length == 4)
        {
            mScore = "0000" + mScore;
        }
        else if (mScore.Length == 5)
        {
            mScore = "000" + mScore;
        }
        else if (mScore.Length == 6)
        {
            mScore = "00" + mScore;
        }
        else if (mScore.Length == 7)
        {
            mScore = "0" + mScore;
        }
        return mScore;
    }

    public void closeAlertDialog()
    {
        mAlertDialogCanvas.SetActive(false);
    }

    /// <summary>
    /// Leaves for GameOption unless the submit-score popup is open. It clears the static progress
    /// first, which would otherwise carry into the next round.
    /// </summary>
    public void exitFromGame()
    {
        if (SubmitScore.isSubmitScorePopupIsOpen)
        {
            return;
        }

        mIsGameOver = true;
        mIsLoadingNextScreen = true;
        mPickedWire = 0;
        mLifeCounter = 0;
        mTimer = 0;
        mTargetTime = 0;
        mTargetColor = 0;
        mTargetWire = 0;
        mIsNotified = false;
        mTargetCompleted = false;
        mGamePlayGlobal = null;
        RequestElnonorAdsFull.GetInstance().HideBannerAd();
        Application.LoadLevel("GameOption");
    }

    /// <summary>
    /// Leaves for GameOption unless the submit popup is open, after playing the menu sound,
    /// refreshing the ad picture and hiding the banner. Unlike exitFromGame, it leaves mTimer and
    /// mTargetTime as they are.
    /// </summary>
    public void HandleBackButtonfromDialog()
    {
        if (SubmitScore.isSubmitScorePopupIsOpen)
        {
            return;
        }

        MainMenuHandler.PlaySoundFunction1(0, true, 1.0f);
        RequestElnonorAdsFull.GetInstance().HideBannerAd();
        GameObject.FindGameObjectWithTag("ElnonorPopupAdsTag").GetComponent<TextureLoader>().reloadTexture();
        mPickedWire = 0;
        mLifeCounter = 0;
        mTargetColor = 0;
        mTargetWire = 0;
        mIsNotified = false;
        mTargetCompleted = false;
        mIsLoadingNextScreen = true;
        mGamePlayGlobal = null;
        RequestElnonorAdsFull.GetInstance().HideBannerAd();
        Application.LoadLevel("GameOption");
    }

    /// <summary>
    /// Restarts the round. It resets the static progress, including 4 lives, draws a new color id
    /// (1 to 7) and reloads GamePlay; because mTargetWire is 0, the next Start plans a fresh
    /// target.
    /// </summary>
    public void startNewGame()
    {
        try
        {
            mGameOverMsgCanvas.SetActive(false);
            mGameOverTextMsgCanvas.SetActive(false);
        }
        catch (Exception e)
        {
        }
        mPickedWire = 0;
        mLifeCounter = 4;
        mTimer = 0;
        mTargetTime = 0;
        mTargetColor = 0;
        mTargetWire = 0;
        mIsNotified = false;
        mWireCouter = 0;
        mPickedWireSounndCounter = 0;
        GameModel._GameState = GameModel.GameState.GameStatePlaying;
        GameModel.mSingleColorId = UnityEngine.Random.Range(1, 8);
        Application.LoadLevel("GamePlay");
    }

    /// <summary>
    /// Reloads GamePlay without resetting static progress, so the pick count, lives and targets
    /// carry over.
    /// </summary>
    public void startNewGameFromInfinityLevel()
    {
        GameModel._GameState = GameModel.GameState.GameStatePlaying;
        GameModel.mSingleColorId = UnityEngine.Random.Range(1, 8);
        Application.LoadLevel("GamePlay");
    }

    /// <summary>
    /// Closes the target dialog, starts the looping music and confirms the hints. The pick-top-most
    /// banner shows while fewer than three hint picks have been made.
    /// </summary>
    public void startNewGameAndPlaySound()
    {
        RequestElnonorAdsFull.GetInstance().HideBannerAd();
        mAlertDialogCanvas.SetActive(false);
        _AudioPlayer.PlaySoundInLoop(2, 1.0f);
        mConfirmNotification = true;

        if (mInstructionsCount < ALLOWED_INSTRUCTIONS)
        {
            showPickTopMostPencilCanvas(LanguageLoader.get_translation_by_key("pick_top_most_pencil").ToUpper(), 10);
        }
    }

    /// <summary>
    /// Shows the top banner with the given text and sound, and subscribes anmationComplete to the
    /// pick-alert animation event so the banner hides when its animation ends. The label is found
    /// by name, so the canvas has to be made active first, as it is here.
    /// </summary>
    public static void showPickTopMostPencilCanvas(string aMsg, int aSoundId)
    {
        MainMenuHandler.PlaySoundFunction2(aSoundId, false, 1.0f);
        AnimationCallbackHandler.mAnimationEventHandlerForPickAlert += new AnimationCallbackHandler.animationDelegate(GamePlay.anmationComplete);
        mShowPickTopMostCanvas.SetActive(true);
        GameObject.Find("TopPopUpAlertText").GetComponent<Text>().text = aMsg;
    }

    public static void anmationComplete()
    {
        if (mShowPickTopMostCanvas.activeSelf)
        {
            mShowPickTopMostCanvas.SetActive(false);
        }

    }


    /// <summary>
    /// Toggles the global sound flag and starts or stops music clip 1 to match.
    /// </summary>
    public void HandleSoundOnOff()
    {
        GameModel._isSoundEnabled = !GameModel._isSoundEnabled;

        if (GameModel._isSoundEnabled)
        {
            MainMenuHandler.PlaySoundFunction1(1, true, 1.0f);
        }
        else
        {
            MainMenuHandler.stopPlayer1();
        }
    }

    /// <summary>
    /// Hides every dialog before showing the submit form, so only that canvas stays open. The
    /// fields are filled with the saved name and country, or with placeholders that submitScore
    /// rejects.
    /// </summary>
    private void HandleSubmitScore()
    {
        mAlertDialogCanvas.SetActive(false);
        mPauseDialogCanvas.SetActive(false);
        mSubmitScoreCanvas.SetActive(false);
        mGameOverDialog.SetActive(false);
        mShowMsgDialog.SetActive(false);
        mSubmitScoreCanvas.SetActive(true);

        //set default saved image when user wants to submit second time
        GameObject textField = GameObject.Find("EnterPlayerName");
        textField.GetComponent<InputField>().text = PlayerPrefs.GetString("PlayerName", "Player Name");

        textField = GameObject.Find("EnterCountryName");
        textField.GetComponent<InputField>().text = PlayerPrefs.GetString("Country", "Country Name");
        GetComponent<SubmitScore>().GetFlagfromServer();

        GameObject.Find("CancelSubmitScore").GetComponentInChildren<Text>().text = LanguageLoader.get_translation_by_key("cancel");
        GameObject.Find("SubmitScoreButtonText").GetComponentInChildren<Text>().text = LanguageLoader.get_translation_by_key("submit");
        GameObject.Find("SubmitScoreTitleText").GetComponentInChildren<Text>().text = LanguageLoader.get_translation_by_key("submit_score");
    }

    public static void adsCallback()
    {
    }

    /// <summary>
    /// Button ids: 1 back to options, 2 play again, 3 sound toggle, 4 submit score. Outside mode 3,
    /// play again clears the saved score, re-arms the best-score message, shows an interstitial and
    /// restarts. In mode 3 it only closes the dialog, so the endless round goes on.
    /// </summary>
    public void HandleGameOverDialog(int aButtonId)
    {
        switch (aButtonId)//Game Option Button
        {
            case 1:
                {
                    HandleBackButtonfromDialog();
                }
                break;

            case 2:
                {
                    if (GameModel.mGameModeId != 3)
                    {
                        GameModel._mScore = 0;
                        PlayerPrefs.SetInt(GameModel.mGameModeId + "Score", 0);
                        mIsShownTopScoreDialog = true;

                        GameObject.FindGameObjectWithTag("ElnonorPopupAdsTag").GetComponent<TextureLoader>().reloadTexture();
                        RequestElnonorAdsFull._mClosedAd += new RequestElnonorAdsFull.AdClosedDelegate(GamePlay.adsCallback);
                        RequestElnonorAdsFull.GetInstance().ShowInterstitial();
                        startNewGame();
                    }
                    else
                    {
                        MainMenuHandler.PlaySoundFunction1(0, true, 1.0f);
                        mGameOverDialog.SetActive(false);
                        RequestElnonorAdsFull._mClosedAd += new RequestElnonorAdsFull.AdClosedDelegate(GamePlay.adsCallback);
                        RequestElnonorAdsFull.GetInstance().ShowInterstitial();
                    }
                }
                break;

            case 3://Sound On/Off button
                {
                    HandleSoundOnOff();

                    // With sound on the button shows the Sound-Off picture, and with sound off the
                    // Sound-On picture.
                    if (GameModel._isSoundEnabled)
                    {
                        changeImageOfButtonNoSound("GameOverSoundTag", "dialog/Sound-Off");
                    }
                    else
                    {
                        changeImageOfButtonNoSound("GameOverSoundTag", "dialog/Sound-On");
                    }
                }
                break;

            case 4://Submit score Button
                {
                    HandleSubmitScore();
                }
                break;
        }
    }


    /// <summary>
    /// Button ids: 1 back to options, 2 resume, 3 sound toggle (the button tag depends on whether
    /// the mode is 3), 4 submit score, 5 open the ad picture's link. Resume also hides any
    /// game-over message and restarts music clip 1.
    /// </summary>
    public void HandlePauseButtons(int aButtonId)
    {
        switch (aButtonId)//Game Option Button
        {
            case 1://GameOption
                {
                    HandleBackButtonfromDialog();
                }
                break;


            case 2://Resume Button
                {
                    try
                    {
                        mGameOverMsgCanvas.SetActive(false);
                        mGameOverTextMsgCanvas.SetActive(false);
                    }
                    catch (Exception e)
                    {
                    }
                    mPauseDialogCanvas.SetActive(false);
                    GameModel._GameState = GameModel.GameState.GameStatePlaying;
                    MainMenuHandler.PlaySoundFunction1(1, true, 1.0f);
                }
                break;

            case 3://Sound On/Off button
                {
                    HandleSoundOnOff();
                    if (GameModel.mGameModeId == 3)
                    {
                        if (GameModel._isSoundEnabled)
                        {
                            changeImageOfButtonNoSound("SoundButtonInfinityPause", "dialog/Sound-Off");
                        }
                        else
                        {
                            changeImageOfButtonNoSound("SoundButtonInfinityPause", "dialog/Sound-On");
                        }

                    }
                    else
                    {
                        if (GameModel._isSoundEnabled)
                        {
                            changeImageOfButtonNoSound("SoundButtonNonInfinityPause", "dialog/Sound-Off");
                        }
                        else
                        {
                            changeImageOfButtonNoSound("SoundButtonNonInfinityPause", "dialog/Sound-On");
                        }
                    }
                }
                break;

            case 4://Submit score Button
                {
                    HandleSubmitScore();
                }
                break;

            case 5:
                {
                    GameObject.FindGameObjectWithTag("ElnonorPopupAdsTag").GetComponent<TextureLoader>().OpenUrlOnClick();
                }
                break;
        }
    }

    /// <summary>
    /// Swaps a tagged button's image for a sprite made from the named texture, then plays the menu
    /// sound. The texture has to exist, since its size is read before the button is checked for
    /// null.
    /// </summary>
    private void changeImageOfButton(string aButtonTagName, string aImageName)
    {
        GameObject mButton = GameObject.FindGameObjectWithTag(aButtonTagName);
        Texture2D loadTextureBackground = Resources.Load(aImageName, typeof(Texture2D)) as Texture2D;
        Sprite mSprite = Sprite.Create(loadTextureBackground, new Rect(0, 0, loadTextureBackground.width, loadTextureBackground.height), new Vector2(0.5f, 0.5f));
        if (mButton != null)
        {
            mButton.GetComponent<Button>().image.sprite = mSprite;
        }
        MainMenuHandler.PlaySoundFunction1(0, true, 1.0f);
    }

    /// <summary>
    /// Same image swap as changeImageOfButton, without the menu sound.
    /// </summary>
    private void changeImageOfButtonNoSound(string aButtonTagName, string aImageName)
    {
        GameObject mButton = GameObject.FindGameObjectWithTag(aButtonTagName);
        Texture2D loadTextureBackground = Resources.Load(aImageName, typeof(Texture2D)) as Texture2D;
        Sprite mSprite = Sprite.Create(loadTextureBackground, new Rect(0, 0, loadTextureBackground.width, loadTextureBackground.height), new Vector2(0.5f, 0.5f));
        if (mButton != null)
        {
            mButton.GetComponent<Button>().image.sprite = mSprite;
        }
    }

    /// <summary>
    /// Plays the dialog sound and shows the pause canvas with the current ad picture, or a bundled
    /// promo picture while none has loaded. It then turns on the button panel for mode 3 or for the
    /// other modes and stops the menu music.
    /// </summary>
    public void showGamePauseDialog()
    {
        playDialogAppearSound();
        mPauseDialogCanvas.SetActive(true);
        GameObject mImageObject = GameObject.FindGameObjectWithTag("GamePauseImageTag");
        Image mImage1 = mImageObject.GetComponent<Image>();
        TextureLoader lLoader = GameObject.FindGameObjectWithTag("ElnonorPopupAdsTag").GetComponent<TextureLoader>();
        // Removing the handler before adding it keeps a single subscription no matter how often
        // the dialog opens.
        lLoader.mTextureLoadEvent -= refreshAdsDialog;
        lLoader.mTextureLoadEvent += new TextureLoader.TextureLoaded(refreshAdsDialog);

        Texture2D mTextureLogo = lLoader.GetElnonorAdvertisemetTexture();

        if (mTextureLogo == null)
        {
            mTextureLogo = Resources.Load("ElnonorAdsDialog/promo3", typeof(Texture2D)) as Texture2D;
        }

        mImage1.sprite = Sprite.Create(mTextureLogo, new Rect(0, 0, mTextureLogo.width, mTextureLogo.height), new Vector2(0.5f, 0.5f));

        // The panels are looked up once, while the pause canvas is active; later calls reuse the
        // stored references, which remain valid after the panels are hidden.
        if (pauseButtonType1 == null)
        {
            pauseButtonType1 = GameObject.Find("InfinityLevelPanel");
            pauseButtonType2 = GameObject.Find("NonInfinityLevelPanel");
        }

        if (GameModel.mGameModeId != 3)
        {
            pauseButtonType1.SetActive(false);
            pauseButtonType2.SetActive(true);
            string mTempString = string.Empty;
            if (GameModel._isSoundEnabled)
            {
                mTempString = "Sound-Off";
            }
            else
            {
                mTempString = "Sound-On";
            }

            changeImageOfButton("SoundButtonNonInfinityPause", "Paused/new/" + mTempString);
        }
        else
        {

            string mTempString = string.Empty;
            if (GameModel._isSoundEnabled)
            {
                mTempString = "Sound-Off";
            }
            else
            {
                mTempString = "Sound-On";
            }
            changeImageOfButton("SoundButtonInfinityPause", "Paused/new/" + mTempString);

            pauseButtonType1.SetActive(true);
            pauseButtonType2.SetActive(false);
        }

        GameObject.Find("GamePauseTitleText").GetComponentInChildren<Text>().text = LanguageLoader.get_translation_by_key("game_pause");
        MainMenuHandler.stopPlayer1();

    }

    /// <summary>
    /// Called when the ad loader finishes a texture; it swaps the pause picture, falling back to
    /// the same promo picture for a null texture.
    /// </summary>
    public void refreshAdsDialog(Texture2D aTexture)
    {
        GameObject mImageObject = GameObject.FindGameObjectWithTag("GamePauseImageTag");
        Image mImage1 = mImageObject.GetComponent<Image>();

        Texture2D mTextureLogo = aTexture;

        if (mTextureLogo == null)
        {
            mTextureLogo = Resources.Load("ElnonorAdsDialog/promo3", typeof(Texture2D)) as Texture2D;
        }

        mImage1.sprite = Sprite.Create(mTextureLogo, new Rect(0, 0, mTextureLogo.width, mTextureLogo.height), new Vector2(0.5f, 0.5f));
    }
    /// <summary>
    /// Shows the target dialog. In mode 3 the label text is replaced and set to font size 10; in
    /// other modes the message is appended to whatever the label already holds.
    /// </summary>
    public void showAlertDialog(string aMsg)
    {
        mAlertDialogCanvas.SetActive(true);
        GameObject mAlertTitle = GameObject.FindGameObjectWithTag("OptionDialogText");
        if (GameModel.mGameModeId == 3)
        {
            mAlertTitle.GetComponent<Text>().fontSize = 10;
            mAlertTitle.GetComponent<Text>().text = aMsg;
        }
        else
        {
            mAlertTitle.GetComponent<Text>().text = mAlertTitle.GetComponent<Text>().text + aMsg;
        }

        GameObject.Find("targetScoreDialogTitle").GetComponentInChildren<Text>().text = LanguageLoader.get_translation_by_key("target");
    }

    /// <summary>
    /// Replaces the submit form with a message dialog showing the given text.
    /// </summary>
    public void showMsgDialog(string aMsg)
    {
        mSubmitScoreCanvas.SetActive(false);
        mShowMsgDialog.SetActive(true);
        GameObject mAlertTitle = GameObject.Find("ShowMsgDialogText");
        mAlertTitle.GetComponent<Text>().text = aMsg;

        GameObject.Find("MessageDialogNoteTitle").GetComponentInChildren<Text>().text = LanguageLoader.get_translation_by_key("note");
    }

    public void showCountries()
    {
        GetComponent<SubmitScore>().showCountries();
    }

    /// <summary>
    /// Saves name and country first, then refuses to submit while either is empty or still contains
    /// its placeholder. Before handing off to SubmitScore, it clears the pressed, target-complete
    /// and game-over flags.
    /// </summary>
    public void submitScore()
    {
        GameObject textField = GameObject.Find("EnterPlayerName");
        PlayerPrefs.SetString("PlayerName", textField.GetComponent<InputField>().text);
        textField = GameObject.Find("EnterCountryName");
        PlayerPrefs.SetString("Country", textField.GetComponent<InputField>().text);

        if (PlayerPrefs.GetString("PlayerName", "Player Name").Contains("Player Name") ||
            PlayerPrefs.GetString("PlayerName", "Player Name").Length == 0)
        {
            AlertHandlerPlugin.GetInstance().showMsg(LanguageLoader.get_translation_by_key("enter_player_name"));
            return;
        }
        else if (PlayerPrefs.GetString("Country", "Country Name").Contains("Country Name") ||
            PlayerPrefs.GetString("Country", "Country Name").Length == 0)
        {
            AlertHandlerPlugin.GetInstance().showMsg(LanguageLoader.get_translation_by_key("enter_player_country"));
            return;
        }

        mIsPressed = false;
        mIsTagetComplete = false;
        mIsGameOver = false;
        GetComponent<SubmitScore>().submitScore();

    }

    /// <summary>
    /// Handler for leaving the rate-us dialog: it shows an interstitial when asked, then opens the
    /// game-over dialog with a fixed English title.
    /// </summary>
    public static void RateUsDialogExitShowGameOverDlg(bool aShowAds)
    {
        if(aShowAds == true)
        {
            RequestElnonorAdsFull._mClosedAd += new RequestElnonorAdsFull.AdClosedDelegate(GamePlay.adsCallback);
            RequestElnonorAdsFull.GetInstance().ShowInterstitial();
        }
        
        mPauseDialogCanvas.SetActive(false);
        mSubmitScoreCanvas.SetActive(false);
        mSubmitScoreCanvas.SetActive(false);
        mGameOverDialog.SetActive(true);
        GameObject mAlertTitle = GameObject.FindGameObjectWithTag("GameOverPopUpTag");
        if (GameModel.mGameModeId == 3)
        {
            mAlertTitle.GetComponent<Text>().text = "Game Pause";
        }
        else
        {
            mAlertTitle.GetComponent<Text>().text = "Game Over";
        }

        if (mGameOverScript != null)
        {
            mGameOverScript.setTextOnGlobalLabels();
        }
    }


    /// <summary>
    /// Opens the game-over dialog, or the rate-us dialog first when the score is above 300, rate-us
    /// has not shown this session and RateUsHandler allows it; leaving rate-us later opens game
    /// over through RateUsDialogExitShowGameOverDlg. Otherwise an interstitial is requested, the
    /// game-over messages are hidden and the dialog appears, titled as a pause in mode 3.
    /// </summary>
    public void showGameOverDialog()
    {
        MainMenuHandler.stopPlayer1();
        MainMenuHandler.PlaySoundFunction1(1, true, 1.0f);

        // Ad state is read before ShowInterstitial, so the 300 ms sleep below happens only when an
        // ad was loaded beforehand; the sleep blocks the calling thread.
        Boolean check = RequestElnonorAdsFull.GetInstance().IsAdLoaded();

        if (GameModel.mScore > 300 && mIsShowRateUsDialog == true && RateUsHandler.CanShowRateUsDialog() == true)
        {
            if (mGameOverMsgCanvas.activeSelf)
            {
                mGameOverMsgCanvas.SetActive(false);
            }

            if (mGameOverTextMsgCanvas.activeSelf)
            {
                mGameOverTextMsgCanvas.SetActive(false);
            }

            mIsShowRateUsDialog = false;

            mRateUsDialogCanvas.SetActive(true);

            GameObject.Find("RemindMeLater").GetComponentInChildren<Text>().text = LanguageLoader.get_translation_by_key("remind_me_later");
            GameObject.Find("FeedbackButton").GetComponentInChildren<Text>().text = LanguageLoader.get_translation_by_key("feedback");
            GameObject.Find("rate_us_tap_smiley_text").GetComponentInChildren<Text>().text = LanguageLoader.get_translation_by_key("tap_smiley_to_rate");
            RequestElnonorAdsFull.GetInstance().HideBannerAd();
            // Each time the rate-us dialog opens this way, RateUsDialogExitShowGameOverDlg is
            // added to the exit event.
            RateUsHandler.mDialogExitEvent += new RateUsHandler.ExitFromRateUsDialog(GamePlay.RateUsDialogExitShowGameOverDlg);
            return;
        }
        else
        {
            RequestElnonorAdsFull._mClosedAd += new RequestElnonorAdsFull.AdClosedDelegate(GamePlay.adsCallback);
            RequestElnonorAdsFull.GetInstance().ShowInterstitial();

            if(check == true)
            {
                Thread.Sleep(300);
            }
            
        }

        if (mGameOverMsgCanvas.activeSelf)
        {
            mGameOverMsgCanvas.SetActive(false);
        }

        if (mGameOverTextMsgCanvas.activeSelf)
        {
            mGameOverTextMsgCanvas.SetActive(false);
        }

        playDialogAppearSound();
        mPauseDialogCanvas.SetActive(false);
        mSubmitScoreCanvas.SetActive(false);
        mSubmitScoreCanvas.SetActive(false);
        mGameOverDialog.SetActive(true);
        GameObject mAlertTitle = GameObject.FindGameObjectWithTag("GameOverPopUpTag");
        if (GameModel.mGameModeId == 3)
        {
            mAlertTitle.GetComponent<Text>().text = LanguageLoader.get_translation_by_key("game_pause");
        }
        else
        {
            mAlertTitle.GetComponent<Text>().text = LanguageLoader.get_translation_by_key("game_over");
        }

        if (mGameOverScript != null)
        {
            mGameOverScript.setTextOnGlobalLabels();
        }
    }

    public void showSubmitDialog()
    {
        mPauseDialogCanvas.SetActive(false);
        mSubmitScoreCanvas.SetActive(false);
        mSubmitScoreCanvas.SetActive(true);

        //set default saved image when user wants to submit second time
        GameObject textField = GameObject.Find("EnterPlayerName");
        textField.GetComponent<InputField>().text = PlayerPrefs.GetString("PlayerName", "Player Name");

        textField = GameObject.Find("EnterCountryName");
        textField.GetComponent<InputField>().text = PlayerPrefs.GetString("Country", "Country Name");
        GetComponent<SubmitScore>().GetFlagfromServer();
    }

    /// <summary>
    /// Closes the message dialog, marks the submit popup closed and returns to the game-over
    /// dialog.
    /// </summary>
    public void cancelMsgDialog()
    {
        SubmitScore.isSubmitScorePopupIsOpen = false;
        mShowMsgDialog.SetActive(false);
        showGameOverDialog();
    }

    /// <summary>
    /// Closes the submit form and returns to the game-over dialog.
    /// </summary>
    public void cancelSubmitDialog()
    {
        mSubmitScoreCanvas.SetActive(false);
        showGameOverDialog();
    }

    /// <summary>
    /// True while any blocking screen is up: rate-us, either game-over message, the country list, a
    /// pending scene change, or the game-over, pause or message dialog. It also shows the banner ad
    /// unless the rate-us dialog is open. It does not check the target dialog, which IsGameInPaused
    /// covers.
    /// </summary>
    public bool IsDialogVisible()
    {
        if (mRateUsDialogCanvas.activeSelf || mGameOverTextMsgCanvas.activeSelf ||
            mGameOverMsgCanvas.activeSelf || SubmitScore._isCountryListShowing || mIsLoadingNextScreen || mGameOverDialog.activeSelf || mPauseDialogCanvas.activeSelf ||
            mPauseDialogCanvas.activeSelf || mShowMsgDialog.activeSelf)
        {
            if (mRateUsDialogCanvas.activeSelf == false)
            {
                RequestElnonorAdsFull.GetInstance().ShowBannerAds(false);
            }
            return true;
        }
        return false;
    }

    public void GameOverBack()
    {

    }

    public void GameOverRefreshDialog()
    {

    }

    public void GameOverSubmitScoreDialog()
    {

    }

    /// <summary>
    /// Sets the page in Update: an open target, pause, submit, game-over or message dialog counts
    /// as paused, which skips gameplay in Update and all drawing in OnGUI.
    /// </summary>
    private bool IsGameInPaused()
    {
        if (mAlertDialogCanvas.activeSelf || mPauseDialogCanvas.activeSelf ||
            mSubmitScoreCanvas.activeSelf || mGameOverDialog.activeSelf || mShowMsgDialog.activeSelf)
        {
            return true;
        }
        return false;
    }

    public void gameOverCompleted()
    {

    }
    private void stopBackgroundMusic()
    {
        try
        {
            _AudioPlayer.StopSound();
        }
        catch (Exception e)
        {
        }
    }

    /// <summary>
    /// Sound callback of the game-over message; it opens the game-over dialog only if one of the
    /// message canvases is still showing.
    /// </summary>
    public void audioCompletedOfGameOver()
    {
        mIsNormalModePlayAgain = false;
        if (mGameOverMsgCanvas.activeSelf || mGameOverTextMsgCanvas.activeSelf)
        {
            showGameOverDialog();
        }
    }

    /// <summary>
    /// Plays game-over sound 8 with a completion callback that opens the game-over dialog. An
    /// English language setting gets the picture canvas, showing the time-over picture only in even
    /// modes after a time out; other languages get a translated text canvas.
    /// </summary>
    public void showGameOverMsgDialog()
    {
        _AudioPlayer1.mEventOfAudioPlayer += new AudioPlayer.audioCompleted(audioCompletedOfGameOver);
        _AudioPlayer1.PlaySoundWithCallback(8, 1.0f);

        if (LanguageLoader.getCountryName().ToLower().Contains("english"))
        {
            mGameOverMsgCanvas.SetActive(true);
            mGameOverTextMsgCanvas.SetActive(false);
            Texture2D loadTextureAlert = null;

            if (GameModel.mGameModeId % 2 == 0 && mIsTimeOver)
            {
                loadTextureAlert = Resources.Load("game/timeover") as Texture2D;
            }
            else
            {
                loadTextureAlert = Resources.Load("game/over") as Texture2D;
            }
            GameObject mGameOverMsgImageObject = GameObject.Find("gameOverMsgImageObject");
            mGameOverMsgImageObject.GetComponent<Image>().sprite = Sprite.Create(loadTextureAlert, new Rect(0, 0, loadTextureAlert.width, loadTextureAlert.height), new Vector2(0.5f, 0.5f));
        }
        else
        {
            mGameOverTextMsgCanvas.SetActive(true);

            if (GameModel.mGameModeId % 2 == 0 && mIsTimeOver)
            {
                mGameOverTextMsgCanvas.GetComponentInChildren<Text>().text = LanguageLoader.get_translation_by_key("time_over");
            }
            else
            {
                mGameOverTextMsgCanvas.GetComponentInChildren<Text>().text = LanguageLoader.get_translation_by_key("game_over");
            }
        }
    }

    public static void animationCompleteGotBestScore()
    {
        mGameBestScoreAlert.SetActive(false);
    }
    /// <summary>
    /// Runs every frame. A score above the saved top score for the mode is saved, and the first
    /// such rise while mIsShownTopScoreDialog is set shows the best-score banner; the flag then
    /// stays off, so the banner shows once.
    /// </summary>
    public static void setLocalTopScore()
    {
        if (GameModel.mScore > PlayerPrefs.GetInt("mode_top_score" + GameModel.mGameModeId, 0))
        {
            PlayerPrefs.SetInt("mode_top_score" + GameModel.mGameModeId, GameModel.mScore);
            if(mIsShownTopScoreDialog)
            {
                showPickTopMostPencilCanvas(LanguageLoader.get_translation_by_key("you_got_your_best_score").ToUpper(), 10);
            }
            mIsShownTopScoreDialog = false; 
        }
    }

    public static int getLocalTopScore()
    {
        return PlayerPrefs.GetInt("mode_top_score" + GameModel.mGameModeId, 0);
    }
    public void hideNotification()
    {
        mShowPickTopMostCanvas.SetActive(false);
    }
}
