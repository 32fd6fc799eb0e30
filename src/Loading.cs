/*
 * Shows a 12-frame spinner while the static _isProgressRuning flag is set. Start loads frames
 * named 1 to 12 from Resources, FixedUpdate steps the frame index, and OnGUI draws the current
 * frame centred on screen.
 */
using UnityEngine;

public class Loading : MonoBehaviour
{
	public static bool _isProgressRuning=false;
	Rect _mProgressRect;
	private int _ScreenWidth;
	private int _ScreenHeight;
	private int _Width;
	private int _Height;
	int mCounter =0;
	Texture2D[] mProgressTexture=new Texture2D[12];
	int _Index=0;
	int _IndexProcessing=0;
	// Use this for initialization
	void Start ()
	{
		Screen.orientation=ScreenOrientation.Portrait;
		// Blocks the main thread for 250 ms after requesting portrait orientation.
		System.Threading.Thread.Sleep(250);
		for(int i=0;i<mProgressTexture.Length;i++)
		{
			mProgressTexture[i] = Resources.Load("Loading/Progress/" + (i + 1),typeof(Texture2D)) as Texture2D;
		}
	}
	
	void OnGUI()
	{
		if (_isProgressRuning)
		{
			// The size comes from frame 0 plus 40 pixels, scaled, so every frame is drawn in the
			// same rectangle.
			GUI.DrawTexture(new Rect((Screen.width - ScaleX(mProgressTexture[0].width+40))/2,((Screen.height - ScaleY(mProgressTexture[0].height+40))/2), ScaleX(mProgressTexture[0].width + 40), ScaleY(mProgressTexture[0].height + 40)), mProgressTexture[_Index]);
		}
	}
	void FixedUpdate()
	{
		mCounter++;
		// Moves to the next frame every fourth fixed step and wraps from 11 back to 0;
		// _IndexProcessing cycles through 0 to 2 at the same rate.
		if(mCounter>3)
		{
			_Index++;
			if(_Index>11)
			{
				_Index=0;
			}
			mCounter=0;
			_IndexProcessing++;
			if(_IndexProcessing>2)
			{
				_IndexProcessing=0;
			}
		}
	}

	float ScaleX(float x)
	{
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
