/*
 * Fetches a list of promoted packages from a web service at start-up and keeps only the ones the
 * user does not already have. Start sends the request, and the FatchPackageName coroutine waits
 * for it and passes the response body to SplitURL. SplitURL parses the body into the shared static
 * package and click-URL lists and builds the image URL for the first package that remains.
 * DontDestroyOnLoad keeps the object across scene loads.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using System;

public class BannerLoad : MonoBehaviour
{

	private const string BASE_URL_TO_GET_PACKAGES = "http://promo.example/app_content_v2/promotion/square_ads/promotion_v2.php";
	private const string BASE_URL_TO_GET_IMAGE = "http://promo.example/app_content_v2/promotion/square_ads/";
	private const string PACKAGE_SAVED_INFO = "installed_packages";
	public static Texture2D _mTextureBanner=null;
	private Texture2D PackageTexture;
	/// <summary>
	/// mPackageList and mClickUrlList are kept parallel, so index i in each refers to the same
	/// promotion.
	/// </summary>
	private static List<string> mPackageList = new List<string>();
	private static List<string> mClickUrlList=new List<string>();
	private string[] mClickPackage;
	int mURL_Length = 1;

	string GetNetworkType;
	private string CountryCode="in";
    private string AppName = string.Empty;
    string test;
	string URL;
	string[] mTempPackage=new string[1];
	string[] mPackageClickURL=new string[1];
	int count = 0;
    bool _isAddGifType = true;
	int mTextureId=0;
	Rect _RectPopup;
	int k;
	int l;
	private Texture2D mBannerTexture;
	void Start()
	{
		try
		{
			// AppName is empty here, so the request sends a blank appName parameter.
			string tempURL = BASE_URL_TO_GET_PACKAGES + "?countryCode=" + CountryCode + "&platform=android&unity=1&appName=" +AppName+"&v=2";
			Debug.Log(tempURL);
			WWW getPackage = new WWW(tempURL);
			StartCoroutine(FatchPackageName(getPackage));
		}
		catch (Exception) { }
        FindZneGifObject();
        DontDestroyOnLoad(this.gameObject);
	}
    
	void FindZneGifObject()
	{
        
	}
	IEnumerator FatchPackageName(WWW www)
	{
		yield return www;
		try
		{
			if (www.error == null)
			{
				string finalResult = www.text;
				test = www.text;
				Debug.Log("WWW Ok!: " + www.text);
				SplitURL(finalResult);
			}
			else
			{
				Debug.Log("WWW Error: hello " + www.error);
			}
		}
		catch { }
	}
	void SplitURL(string result)
	{
		try
		{
			string[] temp = { "#" };
			// The body alternates package name and click URL, separated by '#'. For "a#u1#b#u2",
			// even positions give packages a and b, and odd positions give URLs u1 and u2.
			string[] tempStr1 = result.Split(temp, StringSplitOptions.RemoveEmptyEntries);
			mURL_Length = tempStr1.Length;
			int tempLenght = mURL_Length / 2;
			mTempPackage = new string[tempLenght];
			mPackageClickURL = new string[tempLenght];
			for (int i = 0; i < mURL_Length; i++)
			{
				if (i % 2 == 0)
				{
					mTempPackage[k] = tempStr1[i].Trim();
					k++;
				}
				else
				{
					mPackageClickURL[l] = tempStr1[i].Trim();
					l++;
				}
			}
			mPackageList.Clear();
			mClickUrlList.Clear();
			for (int i = 0; i < mTempPackage.Length; i++)
			{
				// A package is kept only if it is not installed and its name does not appear
				// anywhere inside the saved installed_packages preference string.
				if (!AlertHandlerPlugin.GetInstance().IsPackageInstalled(mTempPackage[i])
					&& !PlayerPrefs.GetString(PACKAGE_SAVED_INFO, string.Empty).Contains(mTempPackage[i]))
				{
					mPackageList.Add(mTempPackage[i]);
					mClickUrlList.Add(mPackageClickURL[i]);
					count++;
				}
			}
			// If every package was filtered out, this index throws and the catch leaves URL
			// unchanged.
			string tempURL = BASE_URL_TO_GET_IMAGE + mPackageList[0];
			URL = tempURL;
		}
		catch (Exception) { }
	}
	void Update()
	{
        UpdateGifAnimation();
	}
    void UpdateGifAnimation()
    {

    }
}
