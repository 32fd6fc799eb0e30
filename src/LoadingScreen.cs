/*
 * Start caches the screen size and loads twelve progress frames from Resources. It centres a rect
 * sized from the first frame using helpers scaled against an 800x480 base, and builds a 1x1 black
 * texture. It then starts a coroutine that only waits half a second. FixedUpdate and OnGUI do
 * nothing here, and LoadGameLevel loads the "mainGame" scene by name.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LoadingScreen : MonoBehaviour
{
	[SerializeField]
	private Texture2D _TextureBg;
	Rect _mRectProcessing;
	public static bool _isLaodingScene=false;


	Texture2D blackTexture;
	Texture2D[] mProgressTexture = new Texture2D[12];
	int _IndexProcessing;
	private int _ScreenWidth;
	private int _ScreenHeight;
	void Start()
	{
		_ScreenWidth=Screen.width;
		_ScreenHeight=Screen.height;
		// Frames are named 1 to 12; a missing one is stored as null by the as cast.
		for(int i=0;i<mProgressTexture.Length;i++)
		{
			mProgressTexture[i]=Resources.Load("Loading/Progress/"+(i+1),typeof(Texture2D)) as Texture2D;
		}
		// The first frame must exist, since its size sets the progress rect.
		float w=mProgressTexture[0].width;
		float h= mProgressTexture[0].height;
		// Centres the scaled frame. For example, on a 1600x960 screen a 100x100 frame scales to
		// 200x200 at (700, 380).
		_mProgressRect=new Rect((_ScreenWidth-ScaleX( w))/2,(_ScreenHeight-ScaleY(h))/2 ,ScaleX(w), ScaleY(h));
		blackTexture=new Texture2D(1,1);
		blackTexture.SetPixel(0,0,Color.black);
		blackTexture.Apply();

		mEnumerator=StartTimerCounter();
		StartCoroutine(mEnumerator);
	}
	IEnumerator StartTimerCounter()
	{
		yield return new WaitForSeconds(0.5f);
	}
	void FixedUpdate()
	{
	}
	int mCounter;
	System.Collections.IEnumerator mEnumerator;
	void OnGUI()
	{
	}
	void LoadGameLevel()
	{
		Application.LoadLevel("mainGame");
		_IndexProcessing=2;
	}
	Rect _mProgressRect;
	/// <summary>
	/// The base here is 800 wide and 480 tall, so a 1600 width doubles x.
	/// </summary>
	float ScaleX(float x)
	{
		float fw=(Screen.width- 800f)/800f *100f; //for float value.
		float fw1=(x*fw)/100;
		return x+fw1;
	}

	//Scales
	float ScaleY(float y)
	{
		float fy=(Screen.height- 480f)/480f *100f; //for float value.
		float fy1=(y*fy)/100;
		return y+fy1;
	}

}
