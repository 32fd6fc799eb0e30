/*
 * Shows the game-over panel and fetches the global top scorer. requestServerData downloads a
 * record, GetAllNameScoreAndCountry parses it and stores name, country and score in PlayerPrefs.
 * setTextOnGlobalLabels fills the labels from PlayerPrefs, so it shows whatever was stored before,
 * not the result of a fetch still in progress. It then starts a chain of requests: the country
 * name gives an image address, and that image becomes the flag sprite. All network work runs in
 * coroutines on this MonoBehaviour.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class GameOverScript : MonoBehaviour {

	private static string mPlayerName;
	private string mCountryName;
	private string _FlagPageUrl = "http://www.meltevo.example/CountryFlag/Getflag.aspx?country=";
	/// <summary>
	/// These fields hold the last top scorer; the parser overwrites only the parts it reaches, so
	/// earlier values can remain.
	/// </summary>
	private string _GlobalName;
	private string _GlobalCountry;
	private string _GlobalScore;
	/// <summary>
	/// These static flags are shared by all instances; a fetch starts only while mIsRefresh is
	/// true.
	/// </summary>
	public static bool mIsCountryListShowing=false;
	public static bool mIsRefresh=true;
	// Use this for initialization
	void Start () {
	
	}

	public void requestServerData()
	{
		if (mIsRefresh) {
			mIsCountryListShowing = false;
			GetScoreData ();
		}
	}
	public void setTextOnGlobalLabels()
	{
		mIsCountryListShowing = false;

		UnityEngine.GameObject mScoreDataObject = null;

		string playerName=PlayerPrefs.GetString("PlayerName", "Not Given");

		// Every named object must exist with a Text component; a null lookup throws, and the later
		// labels and flag request are then skipped.
		mScoreDataObject= GameObject.FindGameObjectWithTag("gameOverLocalPlayerNameTag");
		mScoreDataObject.GetComponent<Text>().text= LanguageLoader.get_translation_by_key("name")+" : "+playerName;

		mScoreDataObject= GameObject.Find("gameOverLocalScore");
		// The current score is stored under mode id + "Score", and the local best under
		// "mode_top_score" + mode id.
		mScoreDataObject.GetComponent<Text>().text= LanguageLoader.get_translation_by_key("current_score")+" : "+PlayerPrefs.GetInt(GameModel.mGameModeId+"Score", 0).ToString();

		mScoreDataObject= GameObject.Find("gameOverLocalCountry");
		mScoreDataObject.GetComponent<Text>().text= LanguageLoader.get_translation_by_key("local_best_score")+" : "+PlayerPrefs.GetInt("mode_top_score"+GameModel.mGameModeId,0).ToString();

		// Global values are kept as strings; before any fetch the defaults "Not Found" and "0000"
		// are shown.
		_GlobalName= PlayerPrefs.GetString("globalName","Not Found");
		setText ("gameOverGlobalName", LanguageLoader.get_translation_by_key("world_master")+" : "+_GlobalName);
		_GlobalCountry= PlayerPrefs.GetString("globalCountry","Not Found");
		setText ("gameOverGlobalCountry", LanguageLoader.get_translation_by_key("proud_country")+" : "+_GlobalCountry);
		_GlobalScore= PlayerPrefs.GetString("globalScore","0000");
		setText ("gameOverGlobalScore", LanguageLoader.get_translation_by_key("achieved_score")+" : "+_GlobalScore);

		GameObject.Find("GlobalScoreTitleGameOver").GetComponent<Text>().text=LanguageLoader.get_translation_by_key("global_top_scorer");

		GameObject.Find("LocalScoreTitleGameOver").GetComponent<Text>().text=LanguageLoader.get_translation_by_key("local_top_score");

		GameObject.Find("GamePauseTitleMain").GetComponent<Text>().text= LanguageLoader.get_translation_by_key("game_over");

		GetFlagfromServer ();
	}
	private void setText(string aTagName,string aValue)
	{
		GameObject go = GameObject.Find (aTagName);
		go.GetComponent<Text> ().text = aValue;
	}
	/// <summary>
	/// The request runs asynchronously; WaitForRequest receives the result on a later frame.
	/// </summary>
	private  void GetScoreData(){
		
		WWW www = new WWW(ScoreScene.GetScoreLink());
		StartCoroutine(WaitForRequest(www));
	}
	
	private  IEnumerator WaitForRequest(WWW www)
	{
		yield return www;
		// check for errors
		if (www.error == null)
		{
			Debug.Log("WWW Ok!: " + www.text);
			// Only a successful response is parsed; on error the stored global values stay
			// unchanged.
			GetAllNameScoreAndCountry(www.text);
			
		} else {
			Debug.Log("WWW Error: "+ www.error);
			
		}
		Debug.Log (www.isDone);
		www.Dispose ();
	}
	/// <summary>
	/// This is a three-state scan: name up to '#', country up to the next '#', then score up to
	/// "&lt;br/&gt;". '_' becomes a space in name and country. For example,
	/// "John_Doe#New_Zealand#1234&lt;br/&gt;" gives "John Doe", "New Zealand" and "1234". A null
	/// string returns at once.
	/// </summary>
	public void GetAllNameScoreAndCountry(string str)
	{
		
		if (str == null)
			return;
		char[] arrCH = str.ToCharArray ();
		
		int index = 0;
		string tempStr = string.Empty;
		bool isName = true;
		bool isCountry = false;
		
		char separator = '#';
		
		while (index < arrCH.Length) {
			if (arrCH [index] != separator && isName) {
				if (arrCH [index] == '_')
					tempStr += ' ';
				else
					tempStr += arrCH [index];
				
				index++;
			} else if (arrCH [index] == separator && isName) {
				_GlobalName=tempStr;
				tempStr = string.Empty;
				isName = false;
				isCountry = true;
				index++;
			} else if (arrCH [index] != separator && isCountry) {
				if (arrCH [index] == '_')
					tempStr += ' ';
				else
					tempStr += arrCH [index];
				
				index++;
			} else if (arrCH [index] == separator && isCountry) {
				_GlobalCountry=tempStr;
				tempStr = string.Empty;
				isName = false;
				isCountry = false;
				index++;
			} else if (!isName && !isCountry && arrCH [index] != separator && arrCH [index] != '<') {
				tempStr += arrCH [index];
				index++;
			} else if (index + 4 < arrCH.Length && arrCH [index] == '<' && arrCH [index+1] == 'b' && arrCH [index+2] == 'r' && arrCH [index+3] == '/' && arrCH [index+4] == '>') {
				_GlobalScore=tempStr;
				tempStr = string.Empty;
				isName = true;
				isCountry = false;
				index += 5;
				break;
			} else {
				// A further separator, or a '<' that starts no "<br/>", is skipped in the score.
				index++;
			}
		}
		// Only fields that are not null are persisted, so parts that were never set are not
		// written.
		if(_GlobalName!=null)
		{
			PlayerPrefs.SetString ("globalName", _GlobalName);
		}
		if(_GlobalCountry!=null)
		{
			PlayerPrefs.SetString ("globalCountry", _GlobalCountry);
		}
		if (_GlobalScore!=null)
		{
			PlayerPrefs.SetString ("globalScore", _GlobalScore);
		}


	}

	/// <summary>
	/// The stored country, with spaces made underscores, is appended to the flag page address as
	/// the query value.
	/// </summary>
	public void GetFlagfromServer()
	{
		string _CountryPath = _FlagPageUrl+RemoveSpace(PlayerPrefs.GetString("globalCountry","Country Name"));
		
		
		Debug.Log ("Country Path" + _CountryPath);
		
		WWW linkrequest = new WWW(_CountryPath.Trim());
		StartCoroutine(WaitForRequestFlagLink(linkrequest));
	}
	

	
	/// <summary>
	/// Maps '#' and spaces to '_', for example "New Zealand" becomes "New_Zealand".
	/// </summary>
	private  string RemoveSpace(string str)
	{
		str= str.Replace('#', '_');
		str= str.Replace('#', '_');
		str = str.Replace(' ','_');
		return str;
	}
	
	private  string RemoveSpaceAndOtherSymbol(string str)
	{
		str= str.Replace('#', ' ');
		str= str.Replace('_', ' ');
		return str;
	}
	private  IEnumerator WaitForCountry(WWW www)
	{
		yield return www;
		// check for errors
		if (www.error == null)
		{ 
			
			mCountryName = www.text;
			PlayerPrefs.SetString("Country",mCountryName);		
		
			GetFlagfromServer();
		
		}
	}
	
	
	private  IEnumerator WaitForRequestFlagLink(WWW www)
	{
		yield return www;
		// check for errors
		if (www.error == null)
		{
			// The response body is taken as the image address for the second request.
			GetFlagTextureFromServer(www.text);
		}
		www.Dispose ();
	}
	private void GetFlagTextureFromServer(string str)
	{
		
		
		WWW www = new WWW(str.Trim());
		StartCoroutine(WaitForRequestFlagTexture(www));
	}
	
	
	private  IEnumerator WaitForRequestFlagTexture(WWW www)
	{
		yield return www;
		// check for errors
		if (www.error == null)
		{
			// LoadImageIntoTexture resizes the texture to the downloaded image, so the scaled size
			// is only an initial value.
			Texture2D mFlagTexture= new Texture2D( (int)AlertHandlerPlugin.ScaleX(64f), (int)AlertHandlerPlugin.ScaleY(64f));
			www.LoadImageIntoTexture(mFlagTexture);
			GameObject go = GameObject.Find("GameOverDialogFlagImage");
			
			if (go!=null && mFlagTexture!=null)
			{
				Image img=go.GetComponent<Image>();
				// The sprite covers the whole texture, with its pivot at the center.
				img.sprite=UnityEngine.Sprite.Create(mFlagTexture,new UnityEngine.Rect(0f, 0f, mFlagTexture.width, mFlagTexture.height), new Vector2(0.5f, 0.5f));
				
				
			}
		}
		www.Dispose ();
	}
	// Update is called once per frame
	void Update () {
	
	}
}
