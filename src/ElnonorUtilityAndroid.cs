/*
 * Wraps Android calls made through Unity's Java bridge. It finds the current Unity activity and
 * asks its package manager whether a package is installed, or what this app's package name and
 * label are. It also opens the system share sheet with a store link. GetUnityActivity caches the
 * activity in a static field that IsPackageInstalled and GetPackageName reuse, while GetGameName
 * and the share coroutine look it up afresh. ShareApUrl starts the coroutine only when the static
 * mIsProcessing flag is clear, so a share already in progress blocks another.
 */
using System;
using System.Runtime;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;


public class ElnonorUtilityAndroid
{
	/// <summary>
	/// Filled lazily by GetUnityActivity; it stays null after a failed lookup, so the next call
	/// tries again.
	/// </summary>
	private static AndroidJavaObject m_unityActivity = null;

	/// <summary>
	/// Returns the cached activity, reading UnityPlayer.currentActivity on first use, and returns
	/// null when the bridge throws an AndroidJavaException.
	/// </summary>
	private static AndroidJavaObject GetUnityActivity()
	{
		if(m_unityActivity == null) 
		{
		
			try
			{
				AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				m_unityActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			}
			catch(AndroidJavaException _ex) 
			{
				Debug.Log("AndroidJavaException : " + _ex.Message);
				m_unityActivity = null;
			}
		}   
		
		return m_unityActivity;
	}
	
	public static bool IsPackageInstalled(string aPackageName)
	{
		
		AndroidJavaObject lUnityActivity = GetUnityActivity();
		
		if(lUnityActivity != null) 
		{
			AndroidJavaClass lPackageManagerClass = new AndroidJavaClass("android.content.pm.PackageManager");
			AndroidJavaObject lPackageManager = lUnityActivity.Call<AndroidJavaObject>("getPackageManager");
			int lFlags = lPackageManagerClass.GetStatic<int>("GET_ACTIVITIES");
			try
			{
				// getPackageInfo throws when the device does not know the package, so reaching the
				// return means it is installed; any exception counts as not installed.
				lPackageManager.Call<AndroidJavaObject>("getPackageInfo", aPackageName, lFlags);
				return true;
			}
			catch(Exception)
			{
				return false;
			}
		}
		// Without an activity the answer is false, the same as for a missing package.
		return false;
	}

	


	public static string GetPackageName()
	{
		// Returned unchanged when there is no activity or the Java call fails.
		string lRetVal = "Not Set";


		AndroidJavaObject lUnityActivity = GetUnityActivity();
		
		if(lUnityActivity != null) 
		{
			try
			{

				lRetVal = lUnityActivity.Call<string>("getPackageName");
			}
			catch(AndroidJavaException _ex) 
			{
				Debug.Log("AndroidJavaException : " + _ex.Message);
			}
		}

		return lRetVal;
	}

	public static string IsAppFromGoogle()
	{
		string lRetVal = "Not Set";
		

		return lRetVal;
	}

	public static string GetGameName()
	{
		string lRetVal = "Not found";
		
		
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"); 
		if(currentActivity != null) 
		{
			try
			{
				string appPackageName = GetPackageName();
				AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager");	
				// Walks from the package manager to PackageInfo (flags 0), then to its
				// applicationInfo field, then to the CharSequence label, which toString turns into
				// a C# string.
				AndroidJavaObject appInfo = packageManager.Call<AndroidJavaObject>("getPackageInfo",appPackageName,0);
				AndroidJavaObject appApplicationInfo = appInfo.Get<AndroidJavaObject>("applicationInfo");
				AndroidJavaObject appName = packageManager.Call<AndroidJavaObject>("getApplicationLabel",appApplicationInfo);
				lRetVal = appName.Call<string>("toString");
			}
			catch(AndroidJavaException _ex) 
			{
				Debug.Log("AndroidJavaException : " + _ex.Message);
				// A failure here yields an empty string, unlike the "Not found" kept when no
				// activity exists.
				lRetVal = string.Empty;
			}
		}   
		
		
		return lRetVal;
	}

	public static void ShareApUrl(MonoBehaviour aMonoBehavior)
	{
		if(!mIsProcessing) 
		{
			// Unity runs a coroutine up to its first yield inside StartCoroutine, so mIsProcessing
			// is already true when this call returns.
			aMonoBehavior.StartCoroutine(ShareAppUrlHandler());
		}
	}


	static bool mIsProcessing = false;
	public static IEnumerator ShareAppUrlHandler()
	{
		string subject = "Game for You";
		string body = "Hi! sharing you awesome game " + ElnonorUtilityAndroid.GetGameName() + ". https://play.google.com/store/apps/details?id=" + ElnonorUtilityAndroid.GetPackageName();
		mIsProcessing = true;
		// The share waits for the end of the current frame before building the intent.
		yield return new WaitForEndOfFrame();
		// In the editor no intent is sent, but the flag is still cleared below.
		if(!(Application.isEditor)) 
		{
			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
			// Builds an ACTION_SEND intent of plain text with title, subject and body extras, then
			// hands it to the activity's startActivity.
			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
			intentObject.Call<AndroidJavaObject>("setType", "text/plain");
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TITLE"), "Share Via");
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body); 
			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			currentActivity.Call("startActivity", intentObject);
		}
		mIsProcessing = false;
	}

}
