/*
 * Shows a full-screen password overlay that sets the saved Coin value to 20000 when the entry is
 * correct. Start sets the static flag that enables the overlay, loads the textures, wires up the
 * buttons and starts a coroutine that stores the password returned by the server. Each GUI pass,
 * OnGUI copies the touch-keyboard text into the entered password. The submit button compares the
 * two passwords and switches to a result alert, and the alert's OK button hides the overlay.
 */
using UnityEngine;
using System.Collections;
using System;
public class Elnonor_Authentication : MonoBehaviour {
	bool _isAlerShowing;
    /// <summary>
    /// Update and OnGUI both check this flag; while it is false, the component draws nothing and
    /// ignores input.
    /// </summary>
    public static bool isElnonorAuthentication=false;
	Texture2D mTexturePop;
	Texture2D mTextureAlert;
	Texture2D blackTexture;
	Rect mRectPop;
	Rect mRectAlert;
	GuiButton mEditButton;
	GuiButton mOkButton;
	GuiButton mSubmitButton;
	GuiButton mAlertOkButton;
	private GUISkin _GuiSkin;
	private GUIStyle FontScore;
	TouchScreenKeyboard keyboardName;
	private string mServerPassword=string.Empty;
	private string mEnterPassword=string.Empty;
	private string mCheck=string.Empty;
	// Use this for initialization
	void Start () {
		isElnonorAuthentication=true;
		FontScore = new GUIStyle();
		// This is integer arithmetic: on a 720-pixel-wide screen, 25*720/480 is 18000/480, which
		// truncates to 37.
		FontScore.fontSize =(int)(25*Screen.width/480);


		blackTexture=new Texture2D(1,1);
		blackTexture.SetPixel(0,0,Color.black);
		blackTexture.Apply();

		mTexturePop=Resources.Load("Authentication/popup") as Texture2D;
		mRectPop=new Rect((Screen.width-ScaleX(mTexturePop.width))/2,(Screen.height-ScaleY(mTexturePop.height))/2, ScaleX(mTexturePop.width),ScaleY(mTexturePop.height));

		mTextureAlert=Resources.Load("Authentication/Alert") as Texture2D;
		mRectAlert=new Rect((Screen.width-ScaleX(mTextureAlert.width))/2,(Screen.height-ScaleY(mTextureAlert.height))/2, ScaleX(mTextureAlert.width),ScaleY(mTextureAlert.height));


		mEditButton=new GuiButton("Authentication/edit",0,0,1);
		mEditButton.X=mRectPop.x+ScaleX(5f);
		mEditButton.Y=mRectPop.y+ScaleY(83f);
		mEditButton.Width=mRectPop.width;
		mEditButton.ButtonPressedEvent+=Edit_Button_Event;

		mSubmitButton=new GuiButton("Authentication/submit",0,0,2);
		mSubmitButton.X=(Screen.width-mSubmitButton.Width)/2;
		mSubmitButton.Y=mRectPop.y+ScaleY(180f);
		// The submit button shares Edit_Button_Event with the edit button, and its id 2 selects
		// the submit branch.
		mSubmitButton.ButtonPressedEvent+=Edit_Button_Event;


		// A single object serves as both mOkButton and mAlertOkButton.
		mAlertOkButton=mOkButton=new GuiButton("Authentication/ok",0,0,1);
		mAlertOkButton.X=(Screen.width-mAlertOkButton.Width)/2;
		mAlertOkButton.Y=mRectAlert.y+ScaleX(245f);
		mAlertOkButton.ButtonPressedEvent+=Alert_Button_Event;
		StartCoroutine(readTextFromServer());
	}

		IEnumerator readTextFromServer()
	{
		WWW www = new WWW("http://auth.example/other/psw.php");
		yield return www;
		if (!string.IsNullOrEmpty( www.error ))
		{
			Debug.Log(www.error);
		}
		else{
			string data=www.text;
			// Until this request succeeds, mServerPassword stays empty, and PasswordAuthentication
			// then never reports a match.
			mServerPassword=data;
		}
	}
	void Alert_Button_Event(int aId)
	{
		switch(aId)
		{
		case 1:
			_isAlerShowing=false;
			isElnonorAuthentication=false;
			break;
		}
	}
	void Edit_Button_Event(int aId)
	{
		switch(aId)
		{
		case 1:
				mEnterPassword=string.Empty;
			keyboardName=TouchScreenKeyboard.Open(mEnterPassword);
			break;
		case 2:
			  	PasswordAuthentication();
				// The alert is shown after the check, so it opens with mCheck already holding the
				// result text.
				_isAlerShowing=true;
			break;
		}
	}
	void PasswordAuthentication()
	{
		string enterPassword=mEnterPassword.ToLower().Trim();
		string serverPassword=mServerPassword.ToLower().Trim();
        // Both sides are lowercased and trimmed, so " Abc" and "abc" match. An empty server value
        // never matches.
        if (!string.IsNullOrEmpty(serverPassword) && enterPassword.Equals(serverPassword))
        {
            Debug.Log("Matched");
            PlayerPrefs.SetInt("Coin", 20000);
            mCheck = " Set 20000 in \n\n File is Sucessful ";
        }
        else
        {
            Debug.Log("Not Matched");
            mCheck = "Sorry  Password \n\n is not Match   ";
        }
	}
	// Update is called once per frame
	void Update () {
        if (isElnonorAuthentication)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                isElnonorAuthentication = false;
            }
            if (!_isAlerShowing)
            {
                mEditButton.HandleInput();
                mSubmitButton.HandleInput();
            }
            else
            {
                mAlertOkButton.HandleInput();
                // Pressing Escape while the alert is showing clears the flag above and also loads
                // MainMenu here, in the same frame.
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    Application.LoadLevel("MainMenu");
                }
            }
        }
	}
	void OnGUI()
	{
        if (isElnonorAuthentication)
        {
            if (keyboardName != null)
            {
                // The keyboard text is copied on every GUI pass, so the label always shows what is
                // being typed.
                mEnterPassword = keyboardName.text;
            }
            Color tempColor = GUI.color;
            // The 1x1 black texture is stretched over the whole screen at 80% opacity, and then
            // the previous GUI colour is restored.
            GUI.color = new Color(tempColor.r, tempColor.g, tempColor.b, 0.8f);
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blackTexture);
            GUI.color = tempColor;
            if (!_isAlerShowing)
            {

                GUI.DrawTexture(mRectPop, mTexturePop);
                mEditButton.OnGui();
                mSubmitButton.OnGui();
                GUI.Label(new Rect(mEditButton.X + ScaleX(30), mEditButton.Y + ScaleY(10), ScaleX(200), ScaleY(200)), "<color=white>" + mEnterPassword + "</color>", FontScore);
            }
            else
            {

                GUI.DrawTexture(mRectAlert, mTextureAlert);
                mAlertOkButton.OnGui();
                GUI.Label(new Rect(mRectAlert.x + ScaleX(10), mRectAlert.y + ScaleY(60), ScaleX(200), ScaleY(200)), "<color=white>" + mCheck + "</color>", FontScore);
            }
        }
	}
	float ScaleX(float x)
	{
		// Sizes scale linearly from a 480-pixel-wide reference: on a 720-wide screen deviceRatio
		// is 50, so ScaleX(100) returns 150. ScaleY does the same against an 800-pixel height.
		float deviceRatio = (Screen.width - 480f) / 480f * 100f;
		float xRatio = x * deviceRatio / 100f;
		return x + xRatio;
	}
	float ScaleY(float y)
	{
		float deviceRatio = (Screen.height - 800f) / 800f * 100f;
		float xRatio = y * deviceRatio / 100f;
		return y + xRatio;
	}
}
