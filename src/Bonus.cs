/*
 * A bonus image loaded by id from Resources. It starts centred horizontally with its top at 45% of
 * screen height. update moves it upward until it leaves the top, and onGui draws it.
 */
using UnityEngine;

public class Bonus
{
	public Rect mRect;

	private Texture2D mTexture;

	public Bonus(int aId)
	{
		mTexture=Resources.Load<Texture2D>("game/bonus/" + aId);
		// x centres the scaled width. For example, on a 960-wide screen a 200-pixel texture scales
		// to 400, giving x = 280.
		mRect = new Rect((Screen.width-ScaleX( mTexture.width))/2, (Screen.height*45/100), ScaleX( mTexture.width), ScaleY( mTexture.height));
	}
	
	// Update is called once per frame
	public void update () {
	
		if(mRect.y > -ScaleY(200f))
		{
			// Rises by a step derived from screen height through AlertHandlerPlugin.ScaleY.
			// Movement stops once y is at or below -ScaleY(200).
			mRect.y-=Screen.height*AlertHandlerPlugin.ScaleY(0.7f)/100;
		}
	}

	public void onGui()
	{

		GUI.DrawTexture(mRect,mTexture);

	}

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
