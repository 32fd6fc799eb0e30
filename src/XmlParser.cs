/*
 * Wraps an Android Java helper that downloads or receives XML, parses it on the Java side and
 * reports back through a proxy callback. startParsing fetches from a URL and startParsingFromData
 * parses a given string. When Java calls completed, the proxy reads the tag and value arrays back
 * from the helper and raises mParsingEvent; failedToLoad raises mParsingFailed. Two lazily created
 * static instances exist, one general and one for localization. Each registers the current
 * activity with the helper on first access and must be obtained before the start methods run,
 * since that also sets the static jc they use.
 */
using System.Collections;
using UnityEngine;

public class XmlParser : MonoBehaviour 
{
	/// <summary>
	/// Tags and values arrive as two parallel lists.
	/// </summary>
	public delegate void XmlParsingComlete (System.Collections.ArrayList aTagARray, ArrayList aElementArray);
	public event XmlParsingComlete mParsingEvent;
	
	public delegate void XmlParsingFailed ();
	public event XmlParsingFailed mParsingFailed;
	
	/// <summary>
	/// AndroidJavaProxy dispatches Java interface calls by method name, so completed and
	/// failedToLoad must keep names matching the interface.
	/// </summary>
	private class XMlParsingCallback : AndroidJavaProxy
	{
		public XMlParsingCallback():base("com.outsource.alerthandler.IXmlParsingCompleted")
		{
			
		}
		
		public void completed ()
		{
			// The event is invoked directly, so a subscriber must be attached before parsing
			// completes.
			GetInstance().mParsingEvent(GetInstance().GetTagArray(), GetInstance().GetValueArray());
		}
		
		public void failedToLoad ()
		{
			GetInstance().mParsingFailed();
		}
		
	}
	
	private class XMlParsingCallbackForLocalization : AndroidJavaProxy
	{
		public XMlParsingCallbackForLocalization():base("com.outsource.alerthandler.IXmlParsingCompleted")
		{
			
		}
		
		public void completed ()
		{
			// Raises the localization instance's event rather than the general one's.
			GetInstanceForXmlLocalization().mParsingEvent(GetInstance().GetTagArray(), GetInstance().GetValueArray());
		}
		
		public void failedToLoad ()
		{
			GetInstanceForXmlLocalization().mParsingFailed();
		}
		
	}

	
	/// <summary>
	/// Creates a helper object, asks it for its tag array and copies the strings into a new
	/// ArrayList. A null Java array (raw pointer zero) yields an empty list, and all three Java
	/// references are disposed before returning.
	/// </summary>
	private System.Collections.ArrayList GetTagArray ()
	{
		ArrayList tempTagArray = new ArrayList ();
		AndroidJavaClass UtilityHandlerClass = new AndroidJavaClass ("com.outsource.alerthandler.UtilityHandler");
		AndroidJavaObject UtilityObject = new AndroidJavaObject ("com.outsource.alerthandler.UtilityHandler");
		AndroidJavaObject tagObject = UtilityObject.Call<AndroidJavaObject> ("getTagArray");
		if (tagObject.GetRawObject().ToInt32() != 0) {
			
			string[] tempString = AndroidJNIHelper.ConvertFromJNIArray<string[]>(tagObject.GetRawObject());
			foreach (string s in tempString) { 
				tempTagArray.Add (s);
			}
			
		}
		tagObject.Dispose ();
		UtilityHandlerClass.Dispose ();
		UtilityObject.Dispose ();
		return tempTagArray;
	}
	
	/// <summary>
	/// Same steps as GetTagArray, reading the helper's value array instead.
	/// </summary>
	private System.Collections.ArrayList GetValueArray ()
	{
		ArrayList tempTagArray = new ArrayList ();
		AndroidJavaClass UtilityHandlerClass = new AndroidJavaClass ("com.outsource.alerthandler.UtilityHandler");
		AndroidJavaObject UtilityObject = new AndroidJavaObject ("com.outsource.alerthandler.UtilityHandler");
		AndroidJavaObject tagObject = UtilityObject.Call<AndroidJavaObject> ("getValueArray");
		if (tagObject.GetRawObject().ToInt32() != 0) {
			
			string[] tempString = AndroidJNIHelper.ConvertFromJNIArray<string[]>(tagObject.GetRawObject());
			foreach (string s in tempString) { 
				tempTagArray.Add (s);
			}
			
		}
		tagObject.Dispose ();
		UtilityHandlerClass.Dispose ();
		UtilityObject.Dispose ();
		return tempTagArray;
		
	}
	
	public static XmlParser mInstance = null;
	public static  XmlParser mInstanceForLangTranslator = null;
	
	/// <summary>
	/// The first call creates the instance and passes the current Unity activity to the helper's
	/// static SetInstance; later calls return the same object.
	/// </summary>
	public static XmlParser GetInstance ()
	{
		if (object.Equals (mInstance, null)) {
				mInstance = new XmlParser ();
				
					jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
					jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
					AndroidJavaObject UtilityObject = new AndroidJavaObject("com.outsource.alerthandler.UtilityHandler");
					UtilityObject.CallStatic("SetInstance",jo);
		}
		return mInstance;
	}
	
	public static XmlParser GetInstanceForXmlLocalization ()
	{
		if (object.Equals (mInstanceForLangTranslator, null)) {
			mInstanceForLangTranslator = new XmlParser ();
				
				jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
				AndroidJavaObject UtilityObject = new AndroidJavaObject("com.outsource.alerthandler.UtilityHandler");
				UtilityObject.CallStatic("SetInstance",jo);
		}
		return mInstanceForLangTranslator;
	}
	
	/// <summary>
	/// Shared by both instances and set by whichever accessor runs first.
	/// </summary>
	public static  AndroidJavaClass jc;
	private static    AndroidJavaObject jo;
	
	public void startParsing (string aUrl)
	{
		AndroidJavaObject UtilityObject = new AndroidJavaObject ("com.outsource.alerthandler.UtilityHandler");
		// Refreshes the activity reference before each call; a new helper object and a new
		// callback proxy are made per call.
		jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		UtilityObject.Call ("FetchXmlAndParse", aUrl,jo,new XMlParsingCallback(),false);
	
	}
	
	public void startParsingFromData (string aData )
	{
		AndroidJavaObject UtilityObject = new AndroidJavaObject ("com.outsource.alerthandler.UtilityHandler");
		jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		UtilityObject.Call ("FetchXmlAndParseFromString", aData,jo,new XMlParsingCallbackForLocalization(),false);
	
	}
	
}
