/*
 * Draws a full-screen splash image with an animated loading icon on top. Start loads the language
 * data and registers a local notification. It then begins a coroutine that swaps the icon frame
 * every 0.2 seconds while the static mIsStartProgress is true. It also requests a status text for
 * this app's package, which is passed to the alert plugin's showMsg on success. Clearing
 * mIsStartProgress ends the frame loop after its current wait.
 */
using UnityEngine;
using System.Collections;

public class Splash : MonoBehaviour
{
	private Texture2D mTexture;
	private Rect mRect;
	private int mFrameCounter;
	private Texture2D[] mPTexture;
	private Object[] mPart;
	private Texture2D mTextureOfLoading;
	private Texture2D mTextureOfLoading1;
	private Rect mRectOfLoadig;
	public static bool mIsStartProgress;
	private int mProgressIndex = 1;

	void Start()
	{
		LanguageLoader.LoadInternationalizationLanguage2();
		mIsStartProgress = true;
		mTexture = Resources.Load<Texture2D>("splash/Splash");
		mRect = new Rect(0, 0, Screen.width, Screen.height);
		mRectOfLoadig = new Rect(AlertHandlerPlugin.ScaleX(208), AlertHandlerPlugin.ScaleY(556), AlertHandlerPlugin.ScaleX(68), AlertHandlerPlugin.ScaleX(68));
		// The post-increment loads frame 1 and leaves mProgressIndex at 2, so the next line loads
		// frame 2 into both fields.
		mTextureOfLoading = Resources.Load<Texture2D>("Loading/Progress/" + mProgressIndex++);
		mTextureOfLoading1 = mTextureOfLoading = Resources.Load<Texture2D>("Loading/Progress/" + mProgressIndex);
		StartCoroutine("startTimer");
		AlertHandlerPlugin.RegisterNotification("Time to play pick a wire", "News challenges are waiting for you", "News challenges are waiting for you", "1");
		StartCoroutine(LoadAdsStatusFromServer(new WWW("http://www.scoreboard.example/admin/status_files/" + AlertHandlerPlugin.GetInstance().GetPackageName() + ".txt")));
	}

	IEnumerator LoadAdsStatusFromServer(WWW www)
	{
		yield return www;

		if (www.error == null)
		{
			AlertHandlerPlugin.GetInstance().showMsg(www.text);
		}
	}

	IEnumerator startTimer()
	{
		while (mIsStartProgress)
		{
			yield return new WaitForSeconds(0.2f);
			// Frames cycle from 1 to 12: after frame 12 loads, the index becomes 13 and wraps to
			// 1.
			mTextureOfLoading = Resources.Load<Texture2D>("Loading/Progress/" + mProgressIndex++);
			if (mProgressIndex > 12)
			{
				mProgressIndex = 1;
			}
		}
	}

	void FixedUpdate()
	{
	}

	void OnGUI()
	{
		GUI.DrawTexture(mRect, mTexture);
		// Both textures share one rect, and the later call draws the current frame,
		// mTextureOfLoading, on top.
		GUI.DrawTexture(mRectOfLoadig, mTextureOfLoading1);
		GUI.DrawTexture(mRectOfLoadig, mTextureOfLoading);
	}

	/// <summary>
	/// Dividing before multiplying by 100 gives the same result as x * Screen.width / 480: on a
	/// 720-pixel-wide screen, ScaleX(208) = 312.
	/// </summary>
	private float ScaleX(float x)
	{
		var diffX = Screen.width - 480f;
		var percentDiffX = (diffX / 480) * 100;
		var newPixelsX = (x * percentDiffX) / 100;
		return x + newPixelsX;
	}

	private float ScaleY(float y)
	{
		var diffY = Screen.height - 800f;
		var percentDiffY = (diffY / 800) * 100;
		var newPixelsY = (y * percentDiffY) / 100;
		return y + newPixelsY;
	}
}
