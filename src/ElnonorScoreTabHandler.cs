/*
 * Drives a four-tab top-ten score screen. It subscribes to ElnonorScoreModuleHandler's list event,
 * writes the received names, countries and scores into ten UI panels named Panel0 to Panel9, then
 * loads a flag image for each panel in turn. Selecting a tab resets every panel to "Loading...",
 * swaps the tab button sprites, requests that tab's game code and stops any running flag
 * coroutines. Flag loading is a chain: each country is first resolved to an image URL, then the
 * image is fetched, and every outcome advances mFlagCounter and calls GetFlagfromServer again
 * until ten panels are done.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ElnonorScoreTabHandler : MonoBehaviour 
{
	/// <summary>
	/// Set by OnTabClicked and read by the flag texture coroutine.
	/// </summary>
	public static int mCurrentSelectedTab = 0;
	/// <summary>
	/// Static, so these lists are shared by all instances; each received list clears them first.
	/// </summary>
	public static ArrayList mCountryArray = new ArrayList();
	public static ArrayList mNameArray = new ArrayList();
	public static ArrayList mScoreArray = new ArrayList();
	private int mIndex;
	private static int index_code = 5;
	
    private string _FlagPageUrl = "http://www.gamesite.example/CountryFlag/Getflag.aspx?country=";
	/// <summary>
	/// Panel whose flag is loaded next, from 0 to 10; reaching 10 ends the chain.
	/// </summary>
	private int mFlagCounter = 0;
	
	private string mSelectedGameCode; 
	private int mSelectedTabIndex;
	
	
	/// <summary>
	/// Kept so OnTabClicked can stop the flag coroutines when the tab changes.
	/// </summary>
	private IEnumerator mFlagLoaderFunction = null;
	private IEnumerator mWaitForRequestFlagLink = null;
	
	// Use this for initialization
	void Start () 
	{
		// Getting Game Code
		mSelectedGameCode = ElnonorScoreModuleHandler.mGameCode;
		
		// Registering Event
		ElnonorScoreModuleHandler aScoreModule = GameObject.Find("ScoreViewCanvas").GetComponent<ElnonorScoreModuleHandler>();
		// Start needs a GameObject named "ScoreViewCanvas" carrying ElnonorScoreModuleHandler to
		// exist already.
		aScoreModule._mEventListOfArray += new ElnonorScoreModuleHandler.GetListOfArray (receiveListOfPlayers);
		mFlagCounter = 0;
		//For getting scores from score api
		aScoreModule.RequestScores(mSelectedGameCode);
		
		// Selecting first tab
		setSelectedTab(0);
	}
	
    /// <summary>
    /// Null or empty countries are skipped by recursion, which nests at most ten calls deep. It
    /// relies on mCountryArray holding ten entries, which receiveListOfPlayers provides before
    /// starting the chain.
    /// </summary>
    void GetFlagfromServer()
    {
		if(mFlagCounter >= 10)
			return;
		
		if(mCountryArray[mFlagCounter] == null || string.IsNullOrEmpty( mCountryArray[mFlagCounter].ToString()))
		{
			mFlagCounter++;
			GetFlagfromServer();
		}
        else
		{
			// Spaces in the country become underscores, and the current time is appended as a
			// count parameter, so each URL differs between calls.
			string GetFlag = this._FlagPageUrl + RemoveSpace(mCountryArray[mFlagCounter].ToString()) + "&count=" + Time.time;
			WWW www = new WWW(GetFlag.Trim());
			mWaitForRequestFlagLink = WaitForRequestFlagLink(www);
			StartCoroutine(mWaitForRequestFlagLink);
		}
    }

    /// <summary>
    /// The reply text is used as the flag image URL. On error the panel keeps its default flag and
    /// the chain moves on.
    /// </summary>
    IEnumerator WaitForRequestFlagLink(WWW www)
    {
        // Wait for download to complete
        yield return www;
        if (www.error == null)
        {
            GetFlagTextureFromServer(www.text);
        }
        else
        {
			mFlagCounter++;
			GetFlagfromServer();
		}
		www.Dispose();
	}

    
    void GetFlagTextureFromServer(string str)
    {
        WWW www = new WWW(str.Trim());
		mFlagLoaderFunction =  WaitForRequestFlagTexture(www);
        StartCoroutine(mFlagLoaderFunction);
    }

    IEnumerator WaitForRequestFlagTexture(WWW www)
    {
        // Wait for download to complete
        yield return www;
		
		if(mCurrentSelectedTab == 0){
			  // assign texture
	        if (www.error == null) 
	        {
	            Texture2D texture = www.texture;
	            Sprite aSprite = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
	            // The sprite goes to the panel given by mFlagCounter, which is only advanced after
	            // assignment.
	            GameObject.Find("Panel" + mFlagCounter + "Image").GetComponent<Image>().sprite = aSprite;
	            mFlagCounter++;
	            GetFlagfromServer();
	        }
	        else{
				mFlagCounter++;
				GetFlagfromServer();
			}
	    }
	    else{
	    	if (www.error == null) 
	        {
	            Texture2D texture = www.texture;
	            Sprite aSprite = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
	            GameObject.Find("Panel" + mFlagCounter + "Image").GetComponent<Image>().sprite = aSprite;
	            mFlagCounter++;
	            GetFlagfromServer();
	        }
	        else{
				mFlagCounter++;
				GetFlagfromServer();
			}
	    }
		www.Dispose();
	}
	
	/// <summary>
	/// Turns '#' and spaces into underscores so a country fits in the query string, e.g. "New
	/// Zealand" becomes "New_Zealand".
	/// </summary>
	string RemoveSpace(string str)
	{
		string temp;
		temp = str.Replace('#', '_');
		temp = temp.Replace('#', '_');
		temp = temp.Replace(' ', '_');    
		return temp;
	}
	
	
	// Receiving List of Players
	public void receiveListOfPlayers(string[] aNameArray, string[] aCountryName, string[] aScoreArray)
	{
		// Saving the score List
		mCountryArray.Clear();
		mNameArray.Clear();
		mScoreArray.Clear();
		// A failed fetch arrives as null arrays. The lists then stay empty, the panels keep
		// "Loading..." and no flags are requested.
		if (aNameArray == null)
			return;
		// Expects at least ten entries per array, which the module's ten-slot arrays supply.
		for (int i = 0; i < 10; i++) 
		{
			mCountryArray.Add(aCountryName[i]);
			mNameArray.Add(aNameArray[i]);mScoreArray.Add(aScoreArray[i]);
			Debug.Log(aNameArray[i]);
		}
		
		// Set Panel Values as fetched from server
		for (int i = 0; i < aNameArray.Length; i++) 
		{
			GameObject.Find("Panel" + i + "Name").GetComponent<Text>().text = aNameArray[i];
			GameObject.Find("Panel" + i + "Country").GetComponent<Text>().text = aCountryName[i];
			GameObject.Find("Panel" + i + "Score").GetComponent<Text>().text = aScoreArray[i];
			
			// Each panel first shows the bundled default flag, replaced later if a server flag
			// arrives.
			Texture2D texture = Resources.Load("dialog/flag") as Texture2D;
			Sprite aSprite = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
			GameObject.Find("Panel" + i + "Image").GetComponent<Image>().sprite = aSprite;
		}
		
		// Getting Flag From Server
		
		mFlagCounter = 0;
		// Restarts the flag chain from panel 0 for the new list.
		GetFlagfromServer();
			
		
	}
	
	void changeSprite(string aTabGameObjectName, string aResourcePath)
	{
		GameObject aTabGameObject = GameObject.Find(aTabGameObjectName);
		Texture2D texture = Resources.Load( aResourcePath) as Texture2D;
		Sprite aSprite = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
		aTabGameObject.GetComponent<Button>().image.sprite = aSprite;
	}
	
	public void setSelectedTab(int aTabIndex)
	{
		// Resets all ten panels before the new request's reply arrives.
		for (int i = 0; i < 10; i++) 
		{
			GameObject.Find("Panel" + i + "Name").GetComponent<Text>().text = "Loading...";
			GameObject.Find("Panel" + i + "Country").GetComponent<Text>().text = "Loading...";
			GameObject.Find("Panel" + i + "Score").GetComponent<Text>().text = "Loading...";
			
			Texture2D texture = Resources.Load("dialog/flag") as Texture2D;
			Sprite aSprite = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
			GameObject.Find("Panel" + i + "Image").GetComponent<Image>().sprite = aSprite;
			
		}
		
		// Tabs are TabButton1 to TabButton4; the selected one gets a "p" suffix. For example,
		// index 2 uses "score/3p" and the others use "score/1", "score/2" and "score/4".
		for (int i = 0; i < 4; i++) 
		{
			if (aTabIndex == i) {
				changeSprite ("TabButton" +( i + 1), "score/" + (i + 1) + "p");
			} else {
				changeSprite ("TabButton" +( i + 1), "score/" + (i + 1) );
			}
		}
	}
	
	public void OnTabClicked(int aIndex)
	{
		ElnonorScoreModuleHandler aScoreModule = GameObject.Find("ScoreViewCanvas").GetComponent<ElnonorScoreModuleHandler>();
		setSelectedTab(aIndex);
		mCurrentSelectedTab = aIndex;
		// Indices 0 to 3 map to mGameCode to mGameCode4; any other value resets the panels but
		// requests nothing.
		switch(aIndex)
		{
		   case 0 :
				mSelectedGameCode = ElnonorScoreModuleHandler.mGameCode;
				aScoreModule.RequestScores(ElnonorScoreModuleHandler.mGameCode);
				break;
			case 1 :
				mSelectedGameCode = ElnonorScoreModuleHandler.mGameCode2;
				aScoreModule.RequestScores(ElnonorScoreModuleHandler.mGameCode2);
				break;
			case 2 : 
				mSelectedGameCode = ElnonorScoreModuleHandler.mGameCode3;
				aScoreModule.RequestScores(ElnonorScoreModuleHandler.mGameCode3);
				break;
			case 3 : 
				mSelectedGameCode = ElnonorScoreModuleHandler.mGameCode4;
				aScoreModule.RequestScores(ElnonorScoreModuleHandler.mGameCode4);
				break;
		}
		
		// Each stop is wrapped on its own, so an exception on the first does not skip the second;
		// both fields are null until a flag load has started.
		try{
			StopCoroutine (mFlagLoaderFunction);
		}catch(System.Exception){}
		
		try{
			StopCoroutine(mWaitForRequestFlagLink);
		}catch(System.Exception){}
	}
	
	/// <summary>
	/// Sends the chosen row's name, country and score with the selected game code as query
	/// parameters, after replacing spaces with underscores in the whole URL. Indices past the
	/// stored list are ignored, and the reply is only logged.
	/// </summary>
	public void ButtonSelected(int aIndex)
	{
		if (aIndex >= mNameArray.Count)
			return;
		string score_save = "http://www.gamesite.example/score/TopTenScore.aspx?mode=1&ecount=10&order=desc&Gamecode=" + mSelectedGameCode;
		index_code = aIndex;
		score_save = score_save + "&Name=" + mNameArray[index_code] + "&Country=" + mCountryArray[index_code] + "&Score=" + mScoreArray[index_code];
		index_code++;
		score_save = score_save.Replace(' ', '_');
		Debug.Log(score_save);
		WWW www = new WWW(score_save);
		StartCoroutine(WaitForRequest(www));
	}
	
	private IEnumerator WaitForRequest(WWW www) {
		// Wait for download to complete
		yield return www;
		if (www.error == null) {
			Debug.Log("WWW Ok!: " + www.text);
		    
		} else {
			Debug.Log("WWW Error: "+ www.error);
		}
		www.Dispose();

	}
	// Update is called once per frame
	void Update () 
	{
	
	}
}
