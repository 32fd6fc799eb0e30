/*
 * Draws a full-screen rating popup with immediate-mode GUI: a black backdrop, a background image,
 * a blinking star and two buttons. The owner calls HandleInput once per update to advance the
 * blink and pass input to the buttons, and calls OnGui from its GUI pass to draw. Both do nothing
 * until IsRateUsShow is set to true. One button opens the store page, and the other stores a rate
 * preference and opens a mail draft.
 */
using System;
using System.Runtime;
using UnityEngine;
using System.Xml.Serialization;

public class RateusPopup 
{
	/// <summary>
	/// Two star frames, loaded from rateus/star1 and rateus/star2, which _StarIndex alternates
	/// between.
	/// </summary>
	private Texture2D [] _TextureStar = new Texture2D[2];
	private Texture2D _TexturePopup;
	private Texture2D _BlackBg;
	private GuiButton _ButtonLike;
	private GuiButton _ButtonSuggestion=null;
	private Rect _RectPopup;
	private Rect _RectStar;
	private int _StarIndex;

	private int _ScreenWidth;
	private int _ScreenHeight;

	bool _isRateUsPopupShow = false;


	public bool IsRateUsShow
	{
		get
		{
			return _isRateUsPopupShow;
		}
		set
		{
			_isRateUsPopupShow = value;

		
		}
	}

	public RateusPopup()
	{
		_ScreenWidth = Screen.width;
		_ScreenHeight = Screen.height;

		_TexturePopup = Resources.Load("rateus/bg", typeof(Texture2D)) as Texture2D;
		for(int ai = 0; ai < 2; ai++)
		{
			_TextureStar[ai] = Resources.Load("rateus/star" + (ai +1), typeof(Texture2D)) as Texture2D;
		}
		
		_BlackBg = new Texture2D(1,1);
		_BlackBg.SetPixel(1,1, Color.black);
		_BlackBg.Apply();
		
		//_RectPopup
		float lButtonImageWidth = _ScreenWidth;
		float lButtonImageHeight = _ScreenHeight;
		float lButtonImageX = (_ScreenWidth - lButtonImageWidth) / 2;
		float lButtonImageY = (_ScreenHeight - lButtonImageHeight) / 2;
		// Width and height equal the screen, so both offsets are 0 and the popup covers the whole
		// screen.
		_RectPopup = new Rect(lButtonImageX, lButtonImageY, lButtonImageWidth, lButtonImageHeight);
		
		//_RectStar
		lButtonImageWidth = ScaleX(_TextureStar[0].width);
		lButtonImageHeight = ScaleY(_TextureStar[0].height);
		lButtonImageX = ScaleX(90);
		lButtonImageY = ScaleY(260);
		// The star is centred horizontally at its scaled size and placed at a scaled y of 260.
		_RectStar = new Rect((Screen.width - lButtonImageWidth) / 2 , lButtonImageY, lButtonImageWidth, lButtonImageHeight);
		
		_ButtonLike = new GuiButton("rateus/1", 0, 530, 1);
		_ButtonSuggestion = new GuiButton("rateus/2", 0, 610, 2);
		
		// The buttons are centred after construction, overriding the x of 0 passed in.
		_ButtonLike.X = (Screen.width - _ButtonLike.Width) / 2;
		_ButtonSuggestion.X = (Screen.width - _ButtonSuggestion.Width) / 2;
		_ButtonLike.ButtonPressedEvent += ButtonLikeCliked;
		_ButtonSuggestion.ButtonPressedEvent += ButtonSuggestionClick;

		
	}

	private void ButtonLikeCliked(int id)
	{
		Application.OpenURL("market://details?id=com.example.pickapencil");
	}
	
	private void ButtonSuggestionClick(int id)
	{
		// Writes 1000 under the "rate" PlayerPrefs key before opening the mail draft.
		PlayerPrefs.SetInt("rate", 1000);
		SendEmail();
	}
	
	private void SendEmail()
	{
		string email = "support@pencilgame.example";
		string subject = MyEscapeURL("Feedback for Pick A Pencil(A)");
		
		string body = MyEscapeURL(string.Empty);
		Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
	}
	
	private string MyEscapeURL (string url)
	{
		return WWW.EscapeURL(url).Replace("+","%20");
	}
	
	
	public void HandleInput()
	{
		if(_isRateUsPopupShow)
		{
			updatecount++;
			// The star frame flips every 15 calls, so the blink speed follows the rate at which
			// HandleInput is called.
			if(updatecount >= 15)
			{
				updatecount =0;
				if(_StarIndex == 0)
				{
					_StarIndex = 1;
				}
				else
				{
					_StarIndex = 0;
				}
			}
			
			_ButtonLike.HandleInput();
			_ButtonSuggestion.HandleInput();
		}
	}

	private int updatecount;
	
	public void OnGui()
	{
		if(_isRateUsPopupShow)
		{	
			GUI.DrawTexture(new Rect(0, 0, _ScreenWidth, _ScreenHeight), _BlackBg);
			GUI.DrawTexture(_RectPopup, _TexturePopup);
			GUI.DrawTexture(_RectStar, _TextureStar[_StarIndex]);

			_ButtonLike.OnGui();
			_ButtonSuggestion.OnGui();
		}
	}
	
	private float ScaleX(float x)
	{
		// Scales by screen width relative to 480: at a width of 720 the ratio is 50, so ScaleX(90)
		// gives 90 + 45 = 135.
		float ratio = (Screen.width - 480) / 480.0f * 100;
		float needChange = (x * ratio) / 100;
		return x + needChange;
	}
	
	private float ScaleY(float y)
	{
		// Same scaling against a height of 800: at a height of 1200 the ratio is 50, so
		// ScaleY(260) gives 260 + 130 = 390.
		float ratio = (Screen.height - 800) / 800.0f * 100;
		float needChange = (y * ratio) / 100;
		return y + needChange;
	}


}
