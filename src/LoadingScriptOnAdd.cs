/*
 * Waits for other code to set the static _isLaodingScene flag. On the next FixedUpdate it clears
 * the flag, marks this instance active and loads the scene named by InitializeAddHandler._Screen.
 * While active, OnGUI paints _TextureBg full screen with a progress frame chosen by mCounter.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
public class LoadingScriptOnAdd : MonoBehaviour
{
	[SerializeField]
	private Texture2D _TextureBg;
	public static bool _isLaodingScene=false;


	Texture2D blackTexture;
	Rect _mRectProcessing;
	Rect _mProgressRect;
	Texture2D[] mProgressTexture = new Texture2D[12];
	Texture2D[] mTextureProcessing = new Texture2D[3];
	int _IndexProcessing;
	private int _ScreenWidth;
	private int _ScreenHeight;
	int mCounter;
	bool _isSceneThis;
	void Start()
	{
		_ScreenWidth=Screen.width;
		_ScreenHeight=Screen.height;
		for(int i=0;i<mProgressTexture.Length;i++)
		{
			mProgressTexture[i]=Resources.Load("Loading/Progress/"+(i+1),typeof(Texture2D)) as Texture2D;
		}

		float w=mProgressTexture[0].width;
		float h= mProgressTexture[0].height;
		// Centres the scaled first frame. For example, on a 960x1600 screen a 100x100 frame
		// becomes 200x200 at (380, 700).
		_mProgressRect=new Rect((_ScreenWidth-ScaleX( w))/2,(_ScreenHeight-ScaleY(h))/2 ,ScaleX(w), ScaleY(h));
		blackTexture=new Texture2D(1,1);
		blackTexture.SetPixel(0,0,Color.black);
		blackTexture.Apply();
	}
	System.Collections.IEnumerator mEnumerator;
	void FixedUpdate()
	{
		// Starting from 0, the first step makes mCounter 1. After that mCounter%20 is nonzero, so
		// the value stays 1, the reset above 10 is not reached, and OnGUI draws
		// mProgressTexture[1].
		if(mCounter%20==0)
		{
			mCounter++;
		}
		if(mCounter>10)
		{
			mCounter=0;
		}
		// The flag is static and shared by every instance; the first FixedUpdate to see it clears
		// it, so only that instance loads.
		if(_isLaodingScene)
		{
			_isSceneThis=true;
			_isLaodingScene=false;
			LoadGameLevel();
		}

	}
	void OnGUI()
	{
		// Drawing happens only after this instance has started a load.
		if(_isSceneThis)
		{

			GUI.DrawTexture(new Rect(0 , 0 , Screen.width,Screen.height) , _TextureBg);
			GUI.DrawTexture(_mProgressRect,mProgressTexture[mCounter]);
		}

	}
	void LoadGameLevel()
	{
		// Application.LoadLevel loads the scene whose name is in InitializeAddHandler._Screen.
		Application.LoadLevel(InitializeAddHandler._Screen);
		_IndexProcessing=2;
	}
	/// <summary>
	/// The base here is 480 wide and 800 tall, unlike LoadingScreen's 800x480.
	/// </summary>
	float ScaleX(float x)
	{
		float fw=(Screen.width- 480f)/480f *100f; //for float value.
		float fw1=(x*fw)/100;
		return x+fw1;
	}

	//Scales
	float ScaleY(float y)
	{
		float fy=(Screen.height- 800f)/800f *100f; //for float value.
		float fy1=(y*fy)/100;
		return y+fy1;
	}

}
