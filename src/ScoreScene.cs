/*
 * Shows an IMGUI leaderboard with four mode tabs while GameModel reports the Score scene. Start
 * lays out the buttons and loads the local name and best score, then requests the top-ten list for
 * GameModel.mGameModeId; the reply is parsed into parallel name, country and score arrays. Update
 * fetches flags one at a time: a page request returns an image address, a second request loads the
 * image, and success advances mFlagIndex and clears _isFlagGet so the next Update starts the next
 * rank. Choosing a tab replaces the arrays, so coroutines still running for the old mode discard
 * their results. OnGUI draws either a summary of rank one and the local player or a scrollable
 * list of all entries.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;

public class ScoreScene : MonoBehaviour
{
	/// <summary>
	/// Parallel arrays indexed by rank 0 to 9; empty slots stay null and drawing tests mName[i] for
	/// that. Each tab change makes new instances, which the coroutines compare by reference.
	/// </summary>
	private string[] mName = new string[10];
	private string[] mCountry = new string[10];
	private string[] mScore = new string[10];

	private static string mGameCode = "PENCIL_NEW_L1";
	private static string mGameCode2 = "PENCIL_NEW_L2";
	private static string mGameCode3 = "PENCIL_NEW_L3";
	private static string mGameCode4 = "PENCIL_NEW_L4";
		
	/// <summary>
	/// Initial value for mode 1; GetScoreLink rebuilds it for the current mode.
	/// </summary>
	private static string mScoreLink = "http://www.scoreboard.example/score/TopTenScore.aspx?mode=1&ecount=10&order=desc&Gamecode="+mGameCode;
	
	/// <summary>
	/// Builds the top-ten request for the current mode; a mode id outside 1 to 4 keeps whatever
	/// link was built last. Appending Time.fixedTime gives repeated requests a different query
	/// string.
	/// </summary>
	public static string GetScoreLink(){
		if(GameModel.mGameModeId == 1){
			mScoreLink = "http://www.scoreboard.example/score/TopTenScore.aspx?mode=1&ecount=10&order=desc&Gamecode="+mGameCode;
		}
		else if(GameModel.mGameModeId == 2){
			mScoreLink = "http://www.scoreboard.example/score/TopTenScore.aspx?mode=1&ecount=10&order=desc&Gamecode="+mGameCode2;
		}
		else if(GameModel.mGameModeId == 3){
			mScoreLink = "http://www.scoreboard.example/score/TopTenScore.aspx?mode=1&ecount=10&order=desc&Gamecode="+mGameCode3;
		}
		else if(GameModel.mGameModeId == 4){
			mScoreLink = "http://www.scoreboard.example/score/TopTenScore.aspx?mode=1&ecount=10&order=desc&Gamecode="+mGameCode4;
		}
		return mScoreLink + "&junk=" + Time.fixedTime;
	}
	
	private string _FlagPageUrl = "http://www.scoreboard.example/CountryFlag/Getflag.aspx?country=";
	
	private Texture2D _TextureBlackBg;
	private Texture2D _MainBg; 
	
	private Texture2D _TextureThumbnail;
	
	

	[SerializeField]
	private GUISkin _guiSKin;

	/// <summary>
	/// One tab per mode: button i gets id i + 1, which ButtonClicked maps to mode id i + 1.
	/// </summary>
	private GuiButton[] mButton = new GuiButton[4];
	
	//GUIStyle for imnformation 
	private GUIStyle FontScore;
	private Rect _RectFlag;
	
	private GuiButton _ButtonMore;
	private GuiButton _ButtonEdit;

	
	private Texture2D[] mFlagThumbnail = new Texture2D[10];
	
	/// <summary>
	/// Top edge of each list row inside the scroll view, rows being one thumbnail height plus
	/// ScaleY(20) apart.
	/// </summary>
	private float[] yCordinate = new float[10];
	
	private Vector2 scrollPosition = Vector2.zero;

	private Color prevColor;

	private string mStrLocalName;

	private int mStrLocalScore;

	private string _PlayerName = "Not Found";

	private int _ScreenWidth;
	
	private int _ScreenHeight;

	private int _BestScore;
	
	private int mThumbnailWidth;
	
	private int mThumbnailHeight;
	
	private bool _isAllScoreGot = false;
	
	private bool _isFlagGet = false;
	
	private bool isShowScoreList = false;
	
	private TouchScreenKeyboard keyboardName;
	
	
	private float y;
	
	private int mCounter;
	// Use this for initialization
	void Start () 
	{
		
	    _ScreenWidth = Screen.width;
		_ScreenHeight = Screen.height;
		
		FontScore = new GUIStyle();
		// Integer scaling from a 480-pixel-wide design: at 720 pixels wide the size is 30 * 720 /
		// 480 = 45.
		FontScore.fontSize = (30) * _ScreenWidth / 480;
		
		_MainBg = Resources.Load("score/scorebg") as Texture2D;
		
		_TextureThumbnail = Resources.Load("score/thumbnail") as Texture2D;	
		
		_RectFlag = new Rect(ScaleX(350), ScaleY(200), ScaleX(84), ScaleY(84));

		// One-pixel texture stretched over the whole screen behind the list view.
		_TextureBlackBg = new Texture2D(1,1);
		
		_TextureBlackBg.SetPixel(1,1,Color.black);
		
		_TextureBlackBg.Apply();

		int x = 0;
		for (int i = 0; i < mButton.Length; i++)
		{
			mButton[i] = new GuiButton("score/"+ (i + 1), "score/"+ (i + 1) +"p", 0, 0,i + 1);
			mButton[i].ButtonPressedEvent += ButtonClicked;
			mButton[i].X = x;
			mButton[i].Y = 0;
			
			// Each tab starts a quarter of the screen width after the last: at 480 pixels wide
			// they sit at x 0, 120, 240 and 360.
			x += (Screen.width) * 25 / 100;
		}
		
		
		// Thumbnail size scales from a 240 by 400 reference: a 60-pixel-high thumbnail on an
		// 800-pixel-high screen becomes 60 * 800 / 400 = 120.
		mThumbnailWidth = _TextureThumbnail.width * (_ScreenWidth ) / 240;
		
		mThumbnailHeight = _TextureThumbnail.height * (_ScreenHeight) / 400;
		
		// Saved so OnGUI can restore the camera's background colour on the summary view.
		prevColor = Camera.main.backgroundColor;
		
		float mmY = 0;
	
		for (int i = 0; i < 10; i++ )
		{
			yCordinate[i] = mmY;
			
			mmY += (mThumbnailHeight) + ScaleY(20);
		}
		
		if(PlayerPrefs.HasKey("PlayerName"))
		{
			_PlayerName = PlayerPrefs.GetString("PlayerName");
		}else{
			_PlayerName = "Not Found";
		}
		// Best score is stored per mode under the mode id followed by Score, for example 2Score.
		_BestScore = PlayerPrefs.GetInt(GameModel.mGameModeId + "Score",0);
		
		// checkRadioButton relies on mButton having been filled by the loop above.
		checkRadioButton();
		LoadButton();

		GetSCoreData();
	}

	/// <summary>
	/// Gives the current mode's tab its plain image and every other tab its p-suffixed image; a
	/// mode id outside 1 to 4 leaves the images unchanged.
	/// </summary>
	public void checkRadioButton()
	{
		if(GameModel.mGameModeId == 1)
		{
			mButton[1].ChangeButtonImage("score/" + 2 +"p");
			mButton[2].ChangeButtonImage("score/" + 3 +"p");
			mButton[3].ChangeButtonImage("score/" + 4 +"p");
			mButton[0].ChangeButtonImage("score/" + 1);
		}
		else if(GameModel.mGameModeId == 2)
		{
			mButton[0].ChangeButtonImage("score/" + 1 +"p");
			mButton[2].ChangeButtonImage("score/" + 3 +"p");
			mButton[3].ChangeButtonImage("score/" + 4 +"p");
			mButton[1].ChangeButtonImage("score/" + 2);
		}
		else if(GameModel.mGameModeId == 3)
		{
			mButton[0].ChangeButtonImage("score/" + 1 +"p");
			mButton[1].ChangeButtonImage("score/" + 2 +"p");
			mButton[3].ChangeButtonImage("score/" + 4 +"p");
			mButton[2].ChangeButtonImage("score/" + 3);
		}
		else if(GameModel.mGameModeId == 4)
		{
			mButton[0].ChangeButtonImage("score/" + 1 +"p");
			mButton[1].ChangeButtonImage("score/" + 2 +"p");
			mButton[2].ChangeButtonImage("score/" + 3 +"p");
			mButton[3].ChangeButtonImage("score/" + 4);
		}
	}
	private void LoadButton()
	{
		_ButtonMore = new GuiButton("score/more",0,0,1);
		_ButtonEdit = new GuiButton("score/edit",0,0,1);
		
		// Centred horizontally; vertical positions come from the 800-pixel-high layout through
		// ScaleY.
		_ButtonMore.X = ((Screen.width - _ButtonMore.Width)) / 2;
		_ButtonMore.Y = ScaleY(480);
		
		_ButtonEdit.X = ((Screen.width - _ButtonEdit.Width)) / 2;
		_ButtonEdit.Y = ScaleY(700);
		
		_ButtonMore.ButtonPressedEvent += ButtonMoreClicked;
		
		_ButtonEdit.ButtonPressedEvent += ButtonEditClicked;
	}
	
	
	/// <summary>
	/// Opens the on-screen keyboard with the saved name unless one opened here is still active;
	/// from then on OnGUI copies its text into _PlayerName each frame.
	/// </summary>
	private void ButtonEditClicked(int id)
	{
		if(keyboardName != null && !keyboardName.Equals(string.Empty) && keyboardName.active)
		{
			return;
		}
		
		// No default is passed, so with no saved name this yields the empty string rather than Not
		// Found.
		_PlayerName = PlayerPrefs.GetString("PlayerName");
		
		keyboardName = TouchScreenKeyboard.Open(_PlayerName);
		
	}
	/// <summary>
	/// Switches to the list view only when rank one has a name.
	/// </summary>
	private void ButtonMoreClicked(int id)
	{
		if(!string.IsNullOrEmpty(mName[0]))
		{
			isShowScoreList = true;
		}
	}

	/// <summary>
	/// Each case resets the arrays, download flags and flag index before switching mode and
	/// fetching again; the new array instances are what let pending coroutines see they belong to
	/// the old mode.
	/// </summary>
	private void ButtonClicked(int id)
	{
		switch(id)
		{
			case 1:

				mFlagIndex = 0;
				mName = new string[10];
				mCountry = new string[10];
				mScore = new string[10];
				mFlagThumbnail = new Texture2D[10];
					
				_isAllScoreGot = false;
				_isFlagGet = false;
				isShowScoreList = false;
				GameModel.mGameModeId = 1;
				checkRadioButton();
				_BestScore = PlayerPrefs.GetInt(GameModel.mGameModeId + "Score",0);
				GetSCoreData();
			break;
			case 2:
				mName = new string[10];
				mCountry = new string[10];
				mScore = new string[10];
				mFlagThumbnail = new Texture2D[10];

				mFlagIndex = 0;

				_isAllScoreGot = false;
				_isFlagGet = false;
				isShowScoreList = false;
				GameModel.mGameModeId = 2;
				checkRadioButton();
				_BestScore = PlayerPrefs.GetInt(GameModel.mGameModeId + "Score",0);
				GetSCoreData();
			break;
			case 3:
				mName = new string[10];
				mCountry = new string[10];
				mScore = new string[10];
				mFlagThumbnail = new Texture2D[10];

				mFlagIndex = 0;

				_isAllScoreGot = false;
				_isFlagGet = false;
				isShowScoreList = false;
				GameModel.mGameModeId = 3;
				checkRadioButton();
				_BestScore = PlayerPrefs.GetInt(GameModel.mGameModeId + "Score",0);
				GetSCoreData();
			break;
			case 4:
				mName = new string[10];
				mCountry = new string[10];
				mScore = new string[10];
				mFlagThumbnail = new Texture2D[10];

				mFlagIndex = 0;

				_isAllScoreGot = false;
				_isFlagGet = false;
				isShowScoreList = false;
				GameModel.mGameModeId = 4;
				checkRadioButton();
				_BestScore = PlayerPrefs.GetInt(GameModel.mGameModeId + "Score",0);
				GetSCoreData();
			break;
		}
	}
	
	/// <summary>
	/// Draws nothing outside the Score scene; GUI.depth -1 puts this GUI in front of scripts with a
	/// higher depth.
	/// </summary>
	private void OnGUI() 
	{
		GUI.depth = -1;
		
		if(GameModel._GameScene == GameModel.GameScene.Score)
		{

			if(!isShowScoreList)
			{
				
				
				GUI.skin = _guiSKin;
				
				Camera.main.backgroundColor  = prevColor;
				
				GUI.DrawTexture(new Rect(0,0, _ScreenWidth,_ScreenHeight),_MainBg);
				
				if(!string.IsNullOrEmpty(mName[0]))
				{
					_ButtonMore.OnGui();
				}
				
				_ButtonEdit.OnGui();
				
				// While a keyboard exists, each frame copies its non-empty text into _PlayerName
				// and saves it, so the name updates as the player types.
				if(keyboardName != null)
				{
					if(!keyboardName.text.Equals(string.Empty))
					{
						_PlayerName = keyboardName.text;	
					}
					PlayerPrefs.SetString("PlayerName",_PlayerName);
				}
				
				// The summary shows only rank one; in the 800-pixel layout the labels sit at y
				// 305, 342 and 380, so the score line is drawn between name and country.
				if(!string.IsNullOrEmpty(mName[0]) && !string.IsNullOrEmpty(mScore[0]))
				{
					string sSetName = FirstCharToUpper(mName[0]);
					sSetName=maxString12(sSetName);
					string sSetScore = mScore[0];
					string sSetCountry = FirstCharToUpper(mCountry[0]);
					
					GUI.Label(new Rect(ScaleX(70),ScaleY(305), ScaleX(200), ScaleY(60)),"<color=White>Name: "+ sSetName + "</color>", FontScore);
					GUI.Label(new Rect(ScaleX(70),ScaleY(380), ScaleX(200), ScaleY(60)),"<color=White>Country: "+ sSetCountry + "</color>", FontScore);
					GUI.Label(new Rect(ScaleX(70),ScaleY(342), ScaleX(200), ScaleY(60)),"<color=White>Score: " + sSetScore + "</color>", FontScore);
					
					// Until the first flag download finishes, this slot holds null.
					GUI.DrawTexture(_RectFlag, mFlagThumbnail[0]);
				}
				else
				{
					GUI.Label(new Rect(ScaleX(70),ScaleY(305), ScaleX(200), ScaleY(60)),"<color=White>Name: Not Found</color>", FontScore);
					GUI.Label(new Rect(ScaleX(70),ScaleY(380), ScaleX(200), ScaleY(60)),"<color=White>Country: Not Found</color>", FontScore);
					GUI.Label(new Rect(ScaleX(70),ScaleY(342), ScaleX(200), ScaleY(60)),"<color=White>Score: Not Found</color>", FontScore);
				}
				
				string mLocalName = FirstCharToUpper(_PlayerName);
				mLocalName=maxString12(mLocalName);
				
				GUI.Label(new Rect(ScaleX(70),ScaleY(630), ScaleX(200), ScaleY(60)),"<color=White>Name: "+ mLocalName + "</color>", FontScore);
				GUI.Label(new Rect(ScaleX(70),ScaleY(668), ScaleX(200), ScaleY(60)),"<color=White>Best: "+ _BestScore + "</color>", FontScore);
				
				for(int i = 0 ; i < mButton.Length ; i++)
					mButton[i].OnGui();
			}
			else
			{
				GUI.DrawTexture(new Rect(0,0, _ScreenWidth,_ScreenHeight),_TextureBlackBg);
				// Content is twice the screen height; rows go at their yCordinate values, and
				// touch drags in Update move the vertical offset.
				scrollPosition = GUI.BeginScrollView(new Rect(0,0, _ScreenWidth, _ScreenHeight),scrollPosition, new Rect(0,0,_ScreenWidth,_ScreenHeight * 2),false, true);
				float yOffSet = yCordinate[0];
				
				for(int i = 0; i < 10; i++)
				{	
					if(!string.IsNullOrEmpty(mName[i]))
					{
						yOffSet = yCordinate[i];
						
						GUI.DrawTexture(new Rect(ScaleX(5),yCordinate[i] + ScaleY(0.8f),mThumbnailWidth,mThumbnailHeight),mFlagThumbnail[i]);
						
						float xPos = mThumbnailWidth + ScaleX(30);
						// The thumbnail height minus ScaleY(10) is split into quarters; one
						// quarter is the top margin before the name, then name, country and score
						// each advance by their measured text height.
						float mTextDisp = (mThumbnailHeight - ScaleY(10))/4;
						
						yOffSet+=mTextDisp;
						Vector2 mSize = FontScore.CalcSize(new GUIContent(FirstCharToUpper(mName[i])));
						GUI.Label(new Rect(xPos , yOffSet, ScaleX(200), ScaleY(60)),"<color=White>"+ FirstCharToUpper(mName[i]) + "</color>",FontScore);
						yOffSet+= ScaleY(1) + mSize.y;
						
						mSize = FontScore.CalcSize(new GUIContent(FirstCharToUpper(mCountry[i])));
						GUI.Label(new Rect(xPos, yOffSet, ScaleX(200), ScaleY(60)),"<color=White>"+ FirstCharToUpper(mCountry[i]) + "</color>", FontScore);
						yOffSet+=ScaleY(1) + mSize.y;
						
						mSize = FontScore.CalcSize(new GUIContent(mScore[i]));
						GUI.Label(new Rect(xPos, yOffSet, ScaleX(200), ScaleY(60)),"<color=White>"+ mScore[i] + "</color>",FontScore);
						yOffSet+=mSize.y;
						
						GUI.Label(new Rect(0, yOffSet, _ScreenWidth, ScaleY(60)),"<color=White>_______________________________________________________________</color>",FontScore);

						
					}
				}
				
				GUI.EndScrollView();
			}
		}
	}

	void Update()
	{
		if(GameModel._GameScene == GameModel.GameScene.Score)
		{
			// Starts one flag download at a time: _isFlagGet blocks further requests until the
			// texture coroutine clears it for the next rank.
			if(_isAllScoreGot && !_isFlagGet)
			{
				_isFlagGet = true;
				GetFlagfromServer();
			}
						
			if(!isShowScoreList)
			{
				for(int i = 0 ; i < mButton.Length ; i++)
					mButton[i].HandleInput();

				if(!string.IsNullOrEmpty(mName[0]))
				{
					_ButtonMore.HandleInput();
				}
				
				_ButtonEdit.HandleInput();
				
				if(Input.GetKeyDown(KeyCode.Escape))
				{
                    // Escape asks for the banner advert to be shown and returns to the menu scene.
                    RequestElnonorAdsFull.GetInstance().ShowBannerAds(true);
                    
					GameModel._GameScene = GameModel.GameScene.Menu;
				}
			}
			else
			{
				if(Input.touchCount > 0)
				{
					Touch mTouch = Input.GetTouch(0);
					Vector2 pos = new Vector2(mTouch.position.x, Screen.height - mTouch.position.y);
					switch(mTouch.phase)
					{
						case TouchPhase.Began:
							break;
					
						case TouchPhase.Moved:
							
							// Scales the drag by frame time over touch time, e.g. 0.016 / 0.032 =
							// 0.5; a zero, NaN or infinite ratio falls back to 1.
							float deltaTime   = Time.deltaTime/mTouch.deltaTime;
							
							if(deltaTime == 0 || float.IsNaN(deltaTime) || float.IsInfinity(deltaTime))
								deltaTime = 1.0f;
							
							Vector2 _Drag = mTouch.deltaPosition * (deltaTime);
							
							// Screen y grows upward, so dragging a finger upward raises the offset
							// and brings lower rows into view.
							scrollPosition.y += _Drag.y;
						break;
					}
				}
				
				if(Input.GetKeyDown(KeyCode.Escape))
				{
					isShowScoreList = false;
				}
			}
		}
	}
	
	
	
	
	/// <summary>
	/// Sends the request for the current mode's list; WaitForRequest handles the reply
	/// asynchronously.
	/// </summary>
	private void GetSCoreData()
	{
		WWW _Link = new WWW(GetScoreLink());
		
		StartCoroutine(WaitForRequest(_Link));
	}
	
	/// <summary>
	/// Parses only a successful reply; an error is logged and leaves the arrays empty, so the
	/// summary shows Not Found.
	/// </summary>
	IEnumerator WaitForRequest(WWW www)
	{
		// Each mode choice makes new arrays, so a reply for an earlier mode is dropped.
		string[] lName = mName;
	    yield return www;
		if (lName != mName) yield break;
	
	    // check for errors
	    if (www.error == null)
		{
			Debug.Log("WWW Ok! get text from server: " + www.text);
			GetAllNameScoreAndCountry(www.text);
	    } 
		else 
		{
	        Debug.Log("WWW Error: in respond in server " + www.error);
	    }    
	}
	
	/// <summary>
	/// Reads records of name, then country, then score, with '#' after name and after country and
	/// &lt;br/&gt; after the score. Underscores in name and country become spaces. Each field goes
	/// into the next free slot of its array, and values past ten are dropped. For example,
	/// Ann_Lee#United_States#120&lt;br/&gt; fills mName[0] with Ann Lee, mCountry[0] with United
	/// States and mScore[0] with 120.
	/// </summary>
	public void GetAllNameScoreAndCountry(string str)
	{
		if(str == null)
		{
			return;
		}
		
		Debug.Log("Score Screen" + str);
		
		var charArray = str.ToCharArray();
		int nCounter = 0,sCounter = 0,cCounter = 0;
		string m_str  = string.Empty;
		bool isWriteName = true;
		bool isWriteCountry = false;
		char mSeperator = '#';
		for(int i = 0; i < charArray.Length; i++)
		{
			if(charArray[i] != mSeperator && isWriteName)
			{
				if(charArray[i] == '_')
				{
					m_str += ' ';
				}
				else
					m_str += charArray[i];
			}
			else if(charArray[i] == mSeperator && isWriteName)
			{
				if(nCounter < mName.Length)
				{
					mName[nCounter++] = m_str;
				}
				m_str = string.Empty;
				isWriteName = false;
				isWriteCountry = true;
			}
			else if(charArray[i] != mSeperator && isWriteCountry)
			{
				if(charArray[i] == '_')
				{
					m_str += ' ';
				}
				else
					m_str += charArray[i];
				
			}
			else if(charArray[i] == mSeperator && isWriteCountry)
			{
				if(cCounter < mCountry.Length)
				{
					mCountry[cCounter++] = m_str;
				}
				m_str = string.Empty;
				isWriteName = false;
				isWriteCountry = false;
			}
			else if(!isWriteName && !isWriteCountry && charArray[i] != mSeperator && charArray[i] != '<' && CharAt(charArray, i + 1) != 'b' && CharAt(charArray, i + 2) != 'r' && CharAt(charArray, i + 3) != '/'&& CharAt(charArray, i + 4) != '>')
			{
				m_str += charArray[i];
			}
			else if(charArray[i] == '<' && CharAt(charArray, i + 1) == 'b' && CharAt(charArray, i + 2) == 'r' && CharAt(charArray, i + 3) == '/'&& CharAt(charArray, i + 4) == '>')
			{
				if(sCounter < mScore.Length)
				{
					mScore[sCounter++] = m_str;
				}
				m_str = string.Empty;
				isWriteName = true;
				isWriteCountry = false;
				i+=4;
			}
		}
		
		// Restarts flag downloads at rank 0; setting _isAllScoreGot lets Update begin them.
		mFlagIndex = 0;
		
		_isAllScoreGot = true;
	}
	
	/// <summary>
	/// Static, so it is shared by every ScoreScene instance; tab changes and each parsed reply
	/// reset it to 0.
	/// </summary>
	private static int mFlagIndex = 0;
	
	
	/// <summary>
	/// Ends the chain at the first rank without a country by clearing _isAllScoreGot, so Update
	/// sends nothing more until another reply is parsed.
	/// </summary>
	private void GetFlagfromServer()
	{	
		if(string.IsNullOrEmpty(mCountry[mFlagIndex]))
		{
			_isAllScoreGot = false;
			return;
		}
		// Spaces in the country become underscores, and Time.time is appended so each query string
		// differs.
		string mFlagPageUrlByCountry = _FlagPageUrl + RemoveSpace(mCountry[mFlagIndex]) + "&count="+Time.time;
		
		WWW _Link = new WWW(mFlagPageUrlByCountry.Trim());
		
		StartCoroutine(WaitForRequestFlagLink(_Link));
	}

			
	private string RemoveSpace(string str)
	{
		string temp = str.Replace('#', '_');
		temp = temp.Replace('#', '_');
		temp = temp.Replace(' ', '_');
		return temp;
	}
	
	/// <summary>
	/// Drops the result if the tab changed meanwhile; otherwise the page body is used as the image
	/// address and fetched next.
	/// </summary>
	IEnumerator WaitForRequestFlagLink(WWW www)
	{
		string[] lCountry = mCountry;
	    yield return www;
		if (lCountry != mCountry) yield break;
	
	    // check for errors
	    if (www.error == null)
		{
			GetFlagTextureFromServer(www.text);
			
	    } 
		else 
		{
	        Debug.Log("WWW Error: " + www.error);
	    }    
	}
	
	private void GetFlagTextureFromServer(string str)
	{
		WWW _Link = new WWW(str.Trim());
		
		StartCoroutine(WaitForRequestFlagTexture(_Link));
	}
	
	/// <summary>
	/// A failed download leaves _isFlagGet set, so the chain stops at that rank.
	/// </summary>
	IEnumerator WaitForRequestFlagTexture(WWW www)
	{
		string[] lCountry = mCountry;
	    yield return www;
		if (lCountry != mCountry) yield break;
	
	    // check for errors
	    if (www.error == null)
		{
	       	// Stores into the slot mFlagIndex names when the download ends; the index is only
	       	// advanced here, so one flag request is in flight at a time.
	       	mFlagThumbnail[mFlagIndex] = www.texture;
			
	       	// After slot 9, the tenth, the index stays at 9 and _isFlagGet stays true, which ends
	       	// the chain.
	       	if(mFlagIndex < 9)
			{
				mFlagIndex++;
				
				_isFlagGet = false;
				
				
			}
	    } 
		else 
		{
			Debug.Log("WWW Error: " + www.error);
	    }    
	}

			
	/// <summary>
	/// Capitalises the first character; null or empty input yields Not Found, which the list shows
	/// for a missing country.
	/// </summary>
	private string FirstCharToUpper(string input)
	{
	    if(!string.IsNullOrEmpty(input))
		{
			return input.Substring(0,1).ToUpper() + input.Substring(1,input.Length - 1);
		}
		return "Not Found";
	}	
		
	private string ReplaceSpaceAndOtherSymbol(string str)
	{
		str = str.Replace('#', '_');
		return str.Replace(' ', '_');
	}
	
	/// <summary>
	/// Returns '\0' past the end so the parser can look up to four characters ahead without an
	/// index error.
	/// </summary>
	private char CharAt(char[] chars, int index)
	{
		return index < chars.Length ? chars[index] : '\0';
	}
		

	/// <summary>
	/// Cuts names longer than 12 characters to 12 and adds two dots, so a 15-character name becomes
	/// 14 characters.
	/// </summary>
	public string maxString12(string str){							
		if(str.Length > 12){
			return str.Substring(0, 12)+"..";	
		}
		else{
			return str;
		}
	}
	public string maxString18(string str){							
		if(str.Length > 17){
			return str.Substring(0, 18)+"..";	
		}
		else{
			return str;
		}
	}
	
	/// <summary>
	/// Maps x from the 480-pixel-wide layout to the current width: on a 720-pixel screen,
	/// ScaleX(350) = 350 + 350 * 50 / 100 = 525.
	/// </summary>
	private float ScaleX(float x)
	{
		var diffX = Screen.width -480f;
		var percentDiffX = (diffX * 100)/480;
		
		var newPixelsX = (x * percentDiffX)/100;
		return x + newPixelsX;
	}
	/// <summary>
	/// Maps y from the 800-pixel-high layout the same way: on a 1280-pixel screen, ScaleY(480) =
	/// 480 + 480 * 60 / 100 = 768.
	/// </summary>
	private float ScaleY(float y)
	{
		var diffY = Screen.height -800f;
		var percentDiffY = (diffY * 100)/800; 
		var newPixelsY = (y * percentDiffY)/100;
		
		return y + newPixelsY;
	}
}
