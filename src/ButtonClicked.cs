/*
 * Drives a level-select screen. Start reads the stored coin total, hides the lock and number
 * images of each level whose coin threshold is met, lays out four GuiButton mode selectors and
 * restores the saved mode from PlayerPrefs, then calls DisableLockButton, which may first
 * overwrite the stored coins through CheckUnLockActivation. Each level handler returns early while
 * the score-submit popup is open. It then either sets GameModel's wire type and GamePlay's life
 * count and loads the GamePlay scene, or raises a notification flag. Mode buttons go through
 * ModeButtonClicked, which saves the mode and calls checkRadioButton to refresh their images.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ButtonClicked : MonoBehaviour {
	/// <summary>
	/// Lock buttons by level index; Start hides index i once coins reach 300 × (i + 1) for indices
	/// 0 to 6, and DisableLockButton rechecks indices 0 and 4.
	/// </summary>
	public Button[] mImageLock;
	/// <summary>
	/// Number images paired with mImageLock by index; each is hidden together with its lock, so it
	/// needs an entry for every index whose threshold is met.
	/// </summary>
	public Image[] mImageNumber;
    /// <summary>
    /// Extra lock image hidden together with level index 0 at 300 coins.
    /// </summary>
    public Button mPromotionLock;
    /// <summary>
    /// Extra lock image hidden together with level index 4 at 1500 coins.
    /// </summary>
    public Button mPromotionLock1;
	private Texture2D mTextureBlack;
	private Texture2D mTextureTarget;
	private Texture2D mTextureTextPopup;
	private Texture2D mBlack;
	private Rect mRectTarget;
	private Rect mRectPopup;
	private Rect mRect;
	public bool mIsPressed;
	private GUIStyle FontLevel;
	private GUIStyle FontScore;
	private bool mIsNotified;
	private bool mConfirmNotification;
	private bool mIsNotifiedText;
	private bool mConfirmNotificationText;
	/// <summary>
	/// Mode selector buttons created in Start; each reports its index plus one to
	/// ModeButtonClicked.
	/// </summary>
	private GuiButton[] mButton = new GuiButton[4];
	private LayerSound _LayerSound;
	/// <summary>
	/// Built once in Start from the coin total read there.
	/// </summary>
	private static string mInfo;
	private int mCoinCount;
	private bool mOpenAllLevels;

    // Use this for initialization
    void Start () {
		
		FontLevel = new GUIStyle();
        // Integer arithmetic scales a 25-pixel size by screen width against a 480-pixel baseline:
        // at 960 pixels wide it becomes 25 × 960 / 480 = 50.
        FontLevel.fontSize = (25 * Screen.width/480);
			// The coin thresholds below see the stored "Coin" value, which DisableLockButton reads
			// again.
			GameModel.mTotalCoins = PlayerPrefs.GetInt("Coin", 0);

		GameModel.mIsNotifiedRecord = false;

		mInfo =  "You have earned "+GameModel.mTotalCoins+" coins \n till now Game will open locked \n levels itself as soon as you \n will earn sufficient coins.\n So keep on playing :)";

        FontScore = new GUIStyle();
        FontScore.fontSize = (50*Screen.width/480);

		// Origin of the mode button grid: first row at 52% of screen height, first column at 2% of
		// screen width.
		int lY = Screen.height*52/100;
        int lX = Screen.width*2/100;

        mTextureBlack = new Texture2D(1, 1);
        mTextureTarget = Resources.Load<Texture2D>("game/worn");

        // Placed one ScaleX(100) past the right edge, so it starts off-screen, and centered
        // vertically using the scaled texture height.
        mRectTarget = new Rect(Screen.width + ScaleX(100), (Screen.height - ScaleY(mTextureTarget.height))/2, ScaleX(mTextureTarget.width),
                                ScaleY(mTextureTarget.height));


        mTextureTextPopup = Resources.Load<Texture2D>("mode/textpopup");

        mRectPopup = new Rect(Screen.width + ScaleX(100), (Screen.height - ScaleY(mTextureTextPopup.height))/2, ScaleX(mTextureTextPopup.width),
                                ScaleY(mTextureTextPopup.height));

        mBlack = Resources.Load<Texture2D>("mainMenu/blackbg");
        // A 1x1 texture set to black and applied, so it can be stretched over any rect as a solid
        // fill.
        mTextureBlack.SetPixel(0, 0, Color.black);
        mTextureBlack.Apply();

        mRect = new Rect(0, 0, Screen.width, Screen.height);

        // Level index i unlocks at 300 × (i + 1) coins, from 300 for index 0 up to 2100 for index
        // 6; indices 0 and 4 also hide a promotion lock, and any index past 6 is not touched here.
        for(int i=0; i<mImageLock.Length; i++)
        {
        	if(i == 0){
                if (GameModel.mTotalCoins >= 300){
                	mImageLock[i].image.enabled = false;
					mImageNumber[i].enabled = false;
                    mPromotionLock.image.enabled = false;
                }
            }
            else if(i == 1){
				if (GameModel.mTotalCoins >= 600){
                	mImageLock[i].image.enabled = false;
					mImageNumber[i].enabled = false;
                }
            }
            else if(i == 2)
			{
				if (GameModel.mTotalCoins >= 900){
                	mImageLock[i].image.enabled = false;
					mImageNumber[i].enabled = false;
                }
            }
            else if(i == 3)
			{
				if (GameModel.mTotalCoins >= 1200){
                	mImageLock[i].image.enabled = false;
					mImageNumber[i].enabled = false;
                }
        	}
        	else if(i == 4){
                if (GameModel.mTotalCoins >= 1500){
                	mImageLock[i].image.enabled = false;
					mImageNumber[i].enabled = false;
                    mPromotionLock1.image.enabled = false;
                }
            }
                    else if(i == 5)
            {
                if (GameModel.mTotalCoins >= 1800){
                    mImageLock[i].image.enabled = false;
                    mImageNumber[i].enabled = false;
                }
            }
                    else if(i == 6)
            {
                if (GameModel.mTotalCoins >= 2100){
                    mImageLock[i].image.enabled = false;
                    mImageNumber[i].enabled = false;
                }
            }
        }
		
		GameModel.mSaveScore = false;

		// Buttons step right by 49% of the width; after the second one the row moves down to 75%
		// of the height and the column resets. At 480 pixels wide the columns are 9 and 9 + 235 =
		// 244, because the integer divisions truncate 9.6 and 235.2.
		for (int i = 0; i < mButton.Length; i++) {
		    // The last argument, i + 1, is the id passed back to ModeButtonClicked; the second
		    // path is the "p" variant that checkRadioButton uses for modes that are not selected.
		    mButton[i] = new GuiButton("mode/" + (i + 1), "mode/" + (i + 1) +"p", 0, 0, i+1);
	        mButton[i].ButtonPressedEvent += ModeButtonClicked;
	        mButton[i].X = lX; mButton[i].Y = lY;

			lX += Screen.width*49/100;

			if(i == 1)
			{
				lY = Screen.height*75/100;
				 lX = Screen.width*2/100;;
			}
		}

		// A stored value of 0, which is also the default when nothing is saved, maps to mode 1, so
		// checkRadioButton gets a mode in its 1 to 4 range on first launch.
		GameModel.mGameModeId = PlayerPrefs.GetInt("ToggaleSelection", 0);
		
		if(GameModel.mGameModeId == 0)
            GameModel.mGameModeId = 1;

		checkRadioButton();

		// Any exception from the banner call is swallowed, so Start still reaches
		// DisableLockButton.
		try{
			RequestElnonorAdsFull.GetInstance().ShowBannerAds(false);
		}catch{
        }
        DisableLockButton();
	}

    /// <summary>
    /// Runs CheckUnLockActivation first so that the coin total it rereads includes any value just
    /// written. It then rechecks only level indices 0 and 4 and refreshes GameModel.mTotalCoins,
    /// which the click handlers test.
    /// </summary>
    private void DisableLockButton()
    {
          CheckUnLockActivation();
         GameModel.mTotalCoins = PlayerPrefs.GetInt("Coin",0);
        if (GameModel.mTotalCoins >= 300)
        {
            mImageLock[0].image.enabled = false;
            mImageNumber[0].enabled = false;
            mPromotionLock.image.enabled = false;
        }

        if (GameModel.mTotalCoins >= 1500)
        {
            mImageLock[4].image.enabled = false;
            mImageNumber[4].enabled = false;
            mPromotionLock1.image.enabled = false;
        }
    }
    /// <summary>
    /// Writes a fixed coin total once per flag. When "level1" is 1 and "Test" is not yet 1, Coin
    /// becomes 300 and Test is set so the write doesn't repeat; "level2" with "Test1" does the same
    /// with 1500. The value replaces the stored total rather than adding to it, and if both fire in
    /// one call the later write leaves Coin at 1500.
    /// </summary>
    private void CheckUnLockActivation()
    {
       

        if (PlayerPrefs.GetInt("level1") == 1 && PlayerPrefs.GetInt("Test", 0) != 1)
        {
            PlayerPrefs.SetInt("Coin", 300);
            PlayerPrefs.SetInt("Test", 1);
        }

        if (PlayerPrefs.GetInt("level2") == 1 && PlayerPrefs.GetInt("Test1", 0) != 1)
        {
            PlayerPrefs.SetInt("Coin", 1500);
            PlayerPrefs.SetInt("Test1", 1);
        }





    }
    // Update is called once per frame
    void Update () {

	}

	void OnGUI()
	{
		
	}

	public void OnClickedBaby()
	{
	}

	/// <summary>
	/// Level index 0 needs 300 coins unless mOpenAllLevels is set. On success it sets wire type 2
	/// and three lives before loading GamePlay; otherwise it raises mIsNotifiedText. Unlike the
	/// higher levels it does not refuse mode 4.
	/// </summary>
	public void OnClickedEasy()
	{
        if (SubmitScore.isSubmitScorePopupIsOpen)
            return;

		if(GameModel.mTotalCoins >= 300 || mOpenAllLevels){
			mIsPressed = true;
			GameModel.mWireTypeMode = 2;
			GamePlay.mLifeCounter = 3;
			Application.LoadLevel("GamePlay");
			RequestElnonorAdsFull.GetInstance().HideBannerAd();
		}else{
			mIsNotifiedText = true;
		}
	}

	/// <summary>
	/// Same pattern at 600 coins with wire type 3. With mOpenAllLevels set, the coin total is
	/// raised to 90000 before the popup check, so it stays raised even when the popup makes the
	/// method return.
	/// </summary>
	public void OnClickedNormal()
	{
        if (mOpenAllLevels)
        {
            GameModel.mTotalCoins = 90000;
        }

        if (mOpenAllLevels)
        {
            GameModel.mTotalCoins = 90000;
        }

        if (SubmitScore.isSubmitScorePopupIsOpen)
            return;

		if(GameModel.mTotalCoins >= 600 || mOpenAllLevels){
			mIsPressed = true;
	    	GameModel.mWireTypeMode = 3;
			GamePlay.mLifeCounter = 3;
			Application.LoadLevel("GamePlay");
			RequestElnonorAdsFull.GetInstance().HideBannerAd();
		}else{
				mIsNotifiedText = true;
				return;
		}
	}

	/// <summary>
	/// From this level on, a met threshold still refuses to start while mode 4 is selected and
	/// raises mIsNotified instead; this level needs 900 coins and uses wire type 4.
	/// </summary>
	public void OnClickedMedium()
	{
        if (mOpenAllLevels)
        {
            GameModel.mTotalCoins = 90000;
        }

        if (SubmitScore.isSubmitScorePopupIsOpen)
			return;
		
		if(GameModel.mTotalCoins >= 900  || mOpenAllLevels ){
			if(GameModel.mGameModeId == 4)
			{
				mIsNotified = true;
				return;
			}

			mIsPressed = true;
	    	GameModel.mWireTypeMode = 4;
			GamePlay.mLifeCounter = 3;
			Application.LoadLevel("GamePlay");
			RequestElnonorAdsFull.GetInstance().HideBannerAd();
		}else{
				mIsNotifiedText = true;
				return;
		}
	}

	/// <summary>
	/// Needs 1200 coins, uses wire type 5, and has the same mode 4 refusal.
	/// </summary>
	public void OnClickedHard()
	{
        if (mOpenAllLevels)
        {
            GameModel.mTotalCoins = 90000;
        }

        if (SubmitScore.isSubmitScorePopupIsOpen)
			return;
				
		if(GameModel.mTotalCoins >= 1200  || mOpenAllLevels){
			if(GameModel.mGameModeId == 4)
			{
				mIsNotified = true;
				return;
			}

			mIsPressed = true;
	    	GameModel.mWireTypeMode = 5;
			GamePlay.mLifeCounter = 3;
			Application.LoadLevel("GamePlay");
			RequestElnonorAdsFull.GetInstance().HideBannerAd();
		}else{
				mIsNotifiedText = true;
				return;
		}
	}

	/// <summary>
	/// Needs 1500 coins, uses wire type 6, and has the same mode 4 refusal.
	/// </summary>
	public void OnClickedCrazy()
	{
        if (mOpenAllLevels)
        {
            GameModel.mTotalCoins = 90000;
        }

        if (SubmitScore.isSubmitScorePopupIsOpen)
			return;
				
		if(GameModel.mTotalCoins >= 1500  || mOpenAllLevels){
			if(GameModel.mGameModeId == 4)
			{
				mIsNotified = true;
				return;
			}
			
			mIsPressed = true;
	    	GameModel.mWireTypeMode = 6;
			GamePlay.mLifeCounter = 3;
			Application.LoadLevel("GamePlay");
			RequestElnonorAdsFull.GetInstance().HideBannerAd();
		}else{
				mIsNotifiedText = true;
				return;
		}
	}
	/// <summary>
	/// Needs 1800 coins and uses wire type 13 with GameModel.mSingle set to 1. It draws a color id
	/// with the integer Random.Range(1, 8), which excludes 8 and yields 1 to 7.
	/// </summary>
	public void OnClickedMad()
	{
        if (mOpenAllLevels)
        {
            GameModel.mTotalCoins = 90000;
        }

        if (SubmitScore.isSubmitScorePopupIsOpen)
			return;
				
		if(GameModel.mTotalCoins >= 1800  || mOpenAllLevels){
			if(GameModel.mGameModeId == 4)
			{
				mIsNotified = true;
				return;
			}
			
			GameModel.mSingleColorId = UnityEngine.Random.Range(1, 8);
			mIsPressed = true;
			GameModel.mSingle=1;
	    	GameModel.mWireTypeMode = 13;
			GamePlay.mLifeCounter = 3;
			Application.LoadLevel("GamePlay");
			RequestElnonorAdsFull.GetInstance().HideBannerAd();
		}else{
				mIsNotifiedText = true;
				return;
		}
	}

	/// <summary>
	/// Needs 2100 coins; otherwise the same as OnClickedMad, but with GameModel.mSingle set to 2.
	/// </summary>
	public void OnClickedExpert()
    {
        if (mOpenAllLevels)
        {
            GameModel.mTotalCoins = 90000;
        }

        if (SubmitScore.isSubmitScorePopupIsOpen)
			return;
				
		if(GameModel.mTotalCoins >= 2100  || mOpenAllLevels){
			if(GameModel.mGameModeId == 4)
			{
				mIsNotified = true;
				return;
			}
			
			GameModel.mSingleColorId = UnityEngine.Random.Range(1, 8);
			mIsPressed = true;
			GameModel.mSingle = 2;
	    	GameModel.mWireTypeMode = 13;
			GamePlay.mLifeCounter = 3;
			Application.LoadLevel("GamePlay");
			RequestElnonorAdsFull.GetInstance().HideBannerAd();
		}else{
				mIsNotifiedText = true;
				return;
		}
	}

	public void OnClickedTimeAttack()
	{
	}

	public void OnClickedFreeStyle()
	{
	}

	

	public void OnClickedUnlockNow(){
	}
	public void OnClickedUnlockNow2(){
		
	}
	/// <summary>
	/// Shows the selected mode with its plain texture and the rest with the "p" variant. Does
	/// nothing while a notification is pending.
	/// </summary>
	public void checkRadioButton()
	{
		if(mIsNotifiedText || mIsNotified)
			return;

		// Ids outside 1 to 4 leave all four images unchanged.
		if(GameModel.mGameModeId == 1)
		{
			mButton[1].ChangeButtonImage("mode/"+(2)+"p");
			mButton[2].ChangeButtonImage("mode/"+(3)+"p");
			mButton[3].ChangeButtonImage("mode/"+(4)+"p");
			mButton[0].ChangeButtonImage("mode/"+(1));
		}
		else if(GameModel.mGameModeId == 2)
		{
			mButton[0].ChangeButtonImage("mode/"+(1)+"p");
			mButton[2].ChangeButtonImage("mode/"+(3)+"p");
			mButton[3].ChangeButtonImage("mode/"+(4)+"p");
			mButton[1].ChangeButtonImage("mode/"+(2));
		}
		else if(GameModel.mGameModeId == 3)
		{
			mButton[0].ChangeButtonImage("mode/"+(1)+"p");
			mButton[1].ChangeButtonImage("mode/"+(2)+"p");
			mButton[3].ChangeButtonImage("mode/"+(4)+"p");
			mButton[2].ChangeButtonImage("mode/"+(3));
		}
		else if(GameModel.mGameModeId == 4)
		{
			mButton[0].ChangeButtonImage("mode/"+(1)+"p");
			mButton[1].ChangeButtonImage("mode/"+(2)+"p");
			mButton[2].ChangeButtonImage("mode/"+(3)+"p");
			mButton[3].ChangeButtonImage("mode/"+(4));
		}

		
	}
	  private void ModeButtonClicked(int aId) 
	  { 
		  // A mode press dismisses a pending notification, so the radio images follow the new mode.
		  mIsNotified = false;
		  mIsNotifiedText = false;
			
	  // aId is the i + 1 given to each GuiButton in Start, so button index 0 selects mode 1; ids
	  // outside 1 to 4 only clear the flags. The value saved under "ToggaleSelection" is what
	  // Start reads back on the next load.
	  switch (aId) 
	  {
	   case 1:
				   { 
						 GameModel.mGameModeId = 1;
						 PlayerPrefs.SetInt("ToggaleSelection", GameModel.mGameModeId);
						 checkRadioButton();
					   break; 
				   } 
				    case 2:
				   { 
						GameModel.mGameModeId = 2;
						PlayerPrefs.SetInt("ToggaleSelection", GameModel.mGameModeId);
						checkRadioButton();
					   break; 
				   } 
				    case 3:
				   { 
						GameModel.mGameModeId = 3;
						PlayerPrefs.SetInt("ToggaleSelection", GameModel.mGameModeId);
						checkRadioButton();
					   break; 
				   } 
				    case 4:
				   { 
						GameModel.mGameModeId = 4;
						PlayerPrefs.SetInt("ToggaleSelection", GameModel.mGameModeId);
						checkRadioButton();
					   break; 
				   } 
			} 
	  } 
	
	public void AnimationComplete()
	{
	}

	
	/// <summary>
	/// Scales a width measured on a 480-pixel-wide baseline: x + x × (W − 480) / 480 equals x × W /
	/// 480, so at W = 720 an x of 100 gives 150.
	/// </summary>
	private float ScaleX(float x){
		var scalor = (Screen.width - 480.0f) / (480.0f) * 100.0f;
		var dif = (x * scalor) / 100.0f;
		return x + dif;
	}
	
	/// <summary>
	/// Same for heights against an 800-pixel baseline: at H = 1600 a y of 50 gives 100.
	/// </summary>
	private float ScaleY(float y){
		var scalor = (Screen.height - 800.0f) / (800.0f) * 100.0f;
		var dif = (y * scalor) / 100.0f;
		return y + dif;
	}

}
