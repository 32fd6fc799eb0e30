/*
 * Fetches a top-ten score list for a game code over HTTP, parses the reply into three ten-slot
 * arrays of names, countries and scores, and hands them to subscribers of _mEventListOfArray.
 * RequestScores starts a download and a coroutine. WaitForRequest waits for it and, only if it is
 * still the latest request, passes the reply text (or null on error) to GetAllNameScoreAndCountry.
 * A null reply shows an alert and raises the event with three nulls, so listeners must handle that
 * case.
 */
using UnityEngine;
using System.Collections;

public class ElnonorScoreModuleHandler : MonoBehaviour 
{
	
	/// <summary>
	/// Each array holds at most ten entries; parsing allocates fresh arrays rather than clearing
	/// these ones.
	/// </summary>
	string[] mName 		= new string[10];
	string[] mCountry 	= new string[10];
	string[] mScore 	= new string[10];
	
	
	/// <summary>
	/// Raised once per accepted reply, with three null arrays after a network error.
	/// </summary>
	public delegate void GetListOfArray(string[] aNameArray, string[] aCountryArray, string[] aScoreArray);
	public event GetListOfArray _mEventListOfArray;
	
	
	public static string mGameCode = "PENCIL_NEW_L1";
	public static string mGameCode2 = "PENCIL_NEW_L2";
	public static string mGameCode3 = "PENCIL_NEW_L3";
	public static string mGameCode4 = "PENCIL_NEW_L4";
	private static string mScoreLink = "http://www.scoreboard.example/score/TopTenScore.aspx?mode=1&ecount=10&order=desc&Gamecode=";
	/// <summary>
	/// Remembered so WaitForRequest can tell whether a newer call has superseded its download.
	/// </summary>
	private WWW mLastRequest;
	
	void Start () 
	{

	}
	
	public void RequestScores(string aGameCode)
	{
		// Each call replaces mLastRequest, so a request still in flight when this runs has its
		// result ignored.
		WWW www = mLastRequest = new WWW(mScoreLink + aGameCode);
		StartCoroutine(WaitForRequest(www));
 	}
	
	private IEnumerator WaitForRequest(WWW www) {
        // Wait for download to complete
        yield return www;
        // Only the reply to the latest request is shown; an earlier tab's late reply is dropped.
        if (www != mLastRequest)
            yield break;
        if (www.error == null) {
			Debug.Log("WWW Ok! get text from server: " + www.text );
			GetAllNameScoreAndCountry(www.text);
			

        } else {
			Debug.Log("WWW Error: in respond in server " + www.error );
			GetAllNameScoreAndCountry(null);
        }    

    }
	
	/// <summary>
	/// Reads records shaped like name#country#score&lt;br/&gt;, turning underscores in name and
	/// country into spaces. isName collects up to the first '#' and isCountry up to the second.
	/// With both flags false, the score is collected until a "&lt;br/&gt;" tag, which stores it and
	/// skips the tag's five characters. Example: "Ann_Lee#India#120&lt;br/&gt;" gives name "Ann
	/// Lee", country "India" and score "120". Records past the tenth are dropped, slots without a
	/// record stay null, and a final score with no "&lt;br/&gt;" after it is never stored.
	/// </summary>
	public void GetAllNameScoreAndCountry (string str)
	{
		if (str == null) {
			AlertHandlerPlugin.GetInstance ().showMsg ("Failed to connect with server Please try later...");
			if (_mEventListOfArray != null) {
				_mEventListOfArray (null, null, null);
			}
			return;
		}
		Debug.Log ("Score Screen" + str);
		mName = new string[10];
		mCountry = new string[10];
		mScore = new string[10];
		int i = 0;
		int j = 0;
		int k = 0;
		string tempString = string.Empty;
		bool isName = true;
		bool isCountry = false;

		char[] chars = str.ToCharArray ();
		char Delimiter = '#';
		for (int index = 0;index < chars.Length;) {
	
			if (chars [index] != Delimiter && isName) {
				if (chars [index] == '_')
					tempString += ' ';
				else
					tempString += chars [index];
				index++;
			} else if (chars [index] == Delimiter && isName) {
				if (i < mName.Length)
					mName [i++] = tempString;
				tempString = string.Empty;
				isName = false;
				isCountry = true;
				index++;
			}

			else if (chars [index] != Delimiter && isCountry) {
				if (chars [index] == '_')
					tempString += ' ';
				else
					tempString += chars [index];
				index++;
			} else if (chars [index] == Delimiter && isCountry) {
				if (j < mCountry.Length)
					mCountry [j++] = tempString;
				tempString = string.Empty;
				isName = false;
				isCountry = false;
				index++;

			}
			else if (!isName && !isCountry) {
				if (IsLineBreakAt (chars, index)) {
					if (k < mScore.Length)
						mScore [k++] = tempString;
					tempString = string.Empty;
					isName = true;
					isCountry = false;
					index = index + 5;
				} else {
					// Inside a score, '#' and any '<' that does not start "<br/>" are left out of
					// the value.
					if (chars [index] != Delimiter && chars [index] != '<')
						tempString += chars [index];
					index++;
				}
			}
		}
		if (_mEventListOfArray != null) {
			_mEventListOfArray (mName, mCountry, mScore);
		}
	}
	
	private static bool IsLineBreakAt (char[] chars, int index)
	{
		// True only when all five characters of "<br/>" fit before the end, so a tag cut short at
		// the end of the text is not read past the array bounds.
		return index + 4 < chars.Length && chars [index] == '<' && chars [index + 1] == 'b' && chars [index + 2] == 'r' && chars [index + 3] == '/' && chars [index + 4] == '>';
	}
	
	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			RequestElnonorAdsFull.GetInstance ().ShowBannerAds (true);
			Application.LoadLevel("Menu");
		}
	}
}
