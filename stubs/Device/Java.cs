// Device stand-in: the Java classes that the game reaches through AndroidJavaObject, under their Java names.
using System;
using System.Collections.Generic;
using System.Xml;

namespace com.unity3d.player
{
    public static class UnityPlayer
    {
        public static readonly android.app.Activity currentActivity = new android.app.Activity();
    }
}

namespace android.app
{
    public class Activity
    {
        public content.pm.PackageManager getPackageManager() { return new content.pm.PackageManager(); }
        public string getPackageName() { return AlertHandlerPlugin.PackageName; }
        public void startActivity(content.Intent intent) { UnityEngine.Engine.Print("start activity: " + intent); }
        /// <summary>The "phone" service is the telephony manager, which has no public constructor.</summary>
        public object getSystemService(string name) { return name == "phone" ? new telephony.TelephonyManager() : null; }
    }
}

namespace android.content
{
    public class Intent
    {
        public const string ACTION_SEND = "android.intent.action.SEND", ACTION_MAIN = "android.intent.action.MAIN";
        /// <summary>
        /// Android uses "android.intent.extra.TITLE", "...SUBJECT" and "...TEXT" for these; the
        /// short names here only show up in printed text.
        /// </summary>
        public const string EXTRA_TITLE = "title", EXTRA_SUBJECT = "subject", EXTRA_TEXT = "text";
        readonly List<string> parts = new List<string>();
        public Intent() { }
        public Intent(string action) { setAction(action); }
        public Intent setAction(string action) { parts.Add(action); return this; }
        public Intent setType(string type) { parts.Add(type); return this; }
        public Intent putExtra(string name, string value) { parts.Add(name + "=" + value); return this; }
        /// <summary>
        /// Android's Intent.toString prints a summary like "Intent { act=... }". This stub instead
        /// joins the recorded action, type and extras with spaces.
        /// </summary>
        public override string ToString() { return string.Join(" ", parts); }
    }
}

namespace android.content.pm
{
    public class PackageInfo
    {
        public ApplicationInfo applicationInfo = new ApplicationInfo();
    }
    public class ApplicationInfo { }

    /// <summary>Only the game itself is installed on this device.</summary>
    public class PackageManager
    {
        public const int GET_ACTIVITIES = 1, GET_META_DATA = 128;
        public PackageInfo getPackageInfo(string packageName, int flags)
        {
            // Android throws PackageManager.NameNotFoundException here. This stub throws a plain
            // Exception that carries that name in its message.
            if (packageName != AlertHandlerPlugin.PackageName) throw new Exception("NameNotFoundException: " + packageName);
            return new PackageInfo();
        }
        public string getApplicationLabel(ApplicationInfo info) { return AlertHandlerPlugin.GameName; }
        public Intent getLaunchIntentForPackage(string packageName)
        {
            return packageName == AlertHandlerPlugin.PackageName ? new Intent(Intent.ACTION_MAIN + " " + packageName) : null;
        }
    }
}

namespace android.telephony
{
    public class TelephonyManager
    {
        internal TelephonyManager() { }
        /// <summary>The network's country, from the GAME_COUNTRY setting.</summary>
        public string getNetworkCountryIso() { return Environment.GetEnvironmentVariable("GAME_COUNTRY") ?? "us"; }
    }
}

namespace com.outsource.alerthandler
{
    /// <summary>The plugin's XML reader: every element in document order into a tag array and a value array.</summary>
    public class UtilityHandler
    {
        static string[] tags, values;

        public static void SetInstance(object activity) { }
        public string[] getTagArray() { return tags; }
        public string[] getValueArray() { return values; }

        public void FetchXmlAndParseFromString(string data, object activity, UnityEngine.AndroidJavaProxy callback, bool showProgress)
        {
            var tagList = new List<string>();
            var valueList = new List<string>();
            try
            {
                var doc = new XmlDocument();
                doc.LoadXml(data);
                foreach (XmlElement e in doc.SelectNodes("//*"))
                {
                    tagList.Add(e.Name);
                    string text = "";
                    foreach (XmlNode n in e.ChildNodes)
                        if (n is XmlText || n is XmlCDataSection) text += n.Value;
                    valueList.Add(text.Trim());
                }
            }
            catch (XmlException)
            {
                callback.Invoke("failedToLoad", new object[0]);
                return;
            }
            tags = tagList.ToArray();
            values = valueList.ToArray();
            callback.Invoke("completed", new object[0]);
        }

        public void FetchXmlAndParse(string url, object activity, UnityEngine.AndroidJavaProxy callback, bool showProgress)
        {
            var www = new UnityEngine.WWW(url);
            if (www.error != null) callback.Invoke("failedToLoad", new object[0]);
            else FetchXmlAndParseFromString(www.text, activity, callback, showProgress);
        }
    }
}
