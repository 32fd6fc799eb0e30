using UnityEngine;
using System.Collections;

public class ElnonorScoreModuleHandler : MonoBehaviour 
{
	
	string[] mName 		= new string[10];
	string[] mCountry 	= new string[10];
	string[] mScore 	= new string[10];
	
	
	public delegate void GetListOfArray(string[] aNameArray, string[] aCountryArray, string[] aScoreArray);
	public event GetListOfArray _mEventListOfArray;
	
	
	public static string mGameCode = "PENCIL_NEW_L1";
	public static string mGameCode2 = "PENCIL_NEW_L2";
	public static string mGameCode3 = "PENCIL_NEW_L3";
	public static string mGameCode4 = "PENCIL_NEW_L4";
	private static string mScoreLink = "http://www.scoreboard.example/score/TopTenScore.aspx?mode=1&ecount=10&order=desc&Gamecode=";
	private WWW mLastRequest;
	
	void Start () 
	{

	}
	
	public void RequestScores(string aGameCode)
	{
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
            string aResult = www.text;
			Debug.Log("WWW Ok! get text from server: " + www.text );
			GetAllNameScoreAndCountry(aResult);
			

        } else {
			Debug.Log("WWW Error: in respond in server " + www.error );
			GetAllNameScoreAndCountry(null);
        }    

    }
	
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

		char[] packets = str.ToCharArray ();
		char Delimiter = '#';
		for (int lop = 0;lop < packets.Length;) {
	
			if (packets [lop] != Delimiter && isName) {
				if (packets [lop] == '_')
					tempString += ' ';
				else
					tempString += packets [lop];
				lop++;
			} else if (packets [lop] == Delimiter && isName) {
				if (i < mName.Length)
					mName [i++] = tempString;
				tempString = string.Empty;
				isName = false;
				isCountry = true;
				lop++;
			}

			else if (packets [lop] != Delimiter && isCountry) {
				if (packets [lop] == '_')
					tempString += ' ';
				else
					tempString += packets [lop];
				lop++;
			} else if (packets [lop] == Delimiter && isCountry) {
				if (j < mCountry.Length)
					mCountry [j++] = tempString;
				tempString = string.Empty;
				isName = false;
				isCountry = false;
				lop++;

			}
			else if (!isName && !isCountry) {
				if (IsLineBreakAt (packets, lop)) {
					if (k < mScore.Length)
						mScore [k++] = tempString;
					tempString = string.Empty;
					isName = true;
					isCountry = false;
					lop = lop + 5;
				} else {
					if (packets [lop] != Delimiter && packets [lop] != '<')
						tempString += packets [lop];
					lop++;
				}
			}
		}
		if (_mEventListOfArray != null) {
			_mEventListOfArray (mName, mCountry, mScore);
		}
	}
	
	private static bool IsLineBreakAt (char[] packets, int lop)
	{
		return lop + 4 < packets.Length && packets [lop] == '<' && packets [lop + 1] == 'b' && packets [lop + 2] == 'r' && packets [lop + 3] == '/' && packets [lop + 4] == '>';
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
