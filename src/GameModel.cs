/*
 * Holds game-wide state in static fields that other components read and write directly, without
 * needing an instance. The fields cover the current game state and scene, score, coin and unlock
 * counters, mode selections and colour tables. The Start and Update hooks do nothing, and the
 * private scaling helpers map reference-layout sizes to the current screen.
 */
using UnityEngine;

/// <summary>
/// Controle the state of game
/// </summary>
public class GameModel : MonoBehaviour
{
	/// <summary>
	/// Game State
	/// </summary>
	public enum GameState
	{
		GameStateStanding,
		GameStatePlaying,
		GameStatePaused,
		GameStateCompleted,
		GameStateGameOver,
		GameStateLevelFailed
	}
	/// <summary>
	/// Scene of current game
	/// </summary>
	public enum GameScene
	{
		/// <summary>
		/// Scene values are numbered explicitly from 1, so their integer values stay fixed if
		/// members are reordered.
		/// </summary>
		SoundPopup = 1,
		Menu = 2,
		Score = 3,
		Scene = 4,
		ExitScene = 5,
	}
    #region
    /// <summary>
    /// Manage of SoundOn-Off
    /// </summary>
	public static menuSound _menuSound;
    public static int _mScore = 0;
    public static bool _isSoundEnabled = false;
    public static bool _IsBackgroundSoundPlaying = false;
    public static float _GameSpeed = 0.0f;
    public static bool _ConsumeSpeedSlower = false;

    public static int mScore;
    public static int mTotalCoins;
    public static int mCoinCounter;
    public static int mUnLockedLevel = 1;
    public static int mWireTypeMode = 1;
    public static bool mIsTimeAttack = false;
    public static int mGameModeId = 1;
    public static int mPatternId = 1;
    public static int mUnlockId = 0;
    public static int mUnlockCounter = 0;
    public static bool mIsUnlockedMode = false;
    public static int mSingleColorId = 1;
    public static bool mSaveScore = false;
    public static bool mIsNotifiedRecord = false;
    public static int mSingle = 1; 
    /// <summary>
    /// Each row holds three strings, ending with a colour name. mColor starts with the same rows as
    /// mColorData1, and mColorData2 holds a second set of three.
    /// </summary>
    public static string[][] mColor = new string[][]
	{
		new string[]{"0","1","Red"},
		new string[]{"1","2","Green"},
		new string[]{"2","3","Yellow"}
	};
    public static string[][] mColorData1 = new string[][]
	{
	    new string[]{"0","1","Red"},
		new string[]{"1","2","Green"},
		new string[]{"2","3","Yellow"}
	};
    public static string[][] mColorData2 = new string[][]
	{
		new string[]{"0","4","Sky Blue"},
		new string[]{"1","5","Pink"},
		new string[]{"2","6","Purple"}
	};
	public static bool mIsChageColorType = false;
	/// <summary>
	/// The game starts in the standing state and the sound popup scene.
	/// </summary>
	public static GameState _GameState = GameState.GameStateStanding;
	public static GameScene _GameScene=GameScene.SoundPopup;
    #endregion
	// Use this for initialization
	void Start()
	{

	}
	
	// Update is called once per frame
	void Update()
	{
	}
    float ScaleX(float x)
    {
        // On a 480x800 screen both ratios are zero, so sizes pass through unchanged; on a screen
        // 960 pixels wide, ScaleX(50) returns 100.
        float deviceRatio = (Screen.width - 480f) / 480f * 100f;
        float xRatio = x * deviceRatio / 100f;
        return x + xRatio;
    }
    float ScaleY(float y)
    {
        float deviceRatio = (Screen.height - 800f) / 800f * 100f;
        float xRatio = y * deviceRatio / 100f;
        return y + xRatio;
    }
}
