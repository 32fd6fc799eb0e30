/*
 * Holds one animated sprite drawn with immediate-mode GUI. The constructor loads frame 1 from
 * Resources under the ANIMALPATH_ID folder and builds a screen rect with the scale helpers. Each
 * update call advances a frame counter, and draw paints the current frame into that rect.
 * handleAnimal hit-tests a point against the rect and reports mAnimIndex through mAnimalEvent.
 */
using UnityEngine;
using System;

public class Animals : MonoBehaviour
{

	public int ANIMALPATH_ID;
	public int mAnimIndex;
	public Rect mRectAnimal;
	Texture2D mTextureAnimal;

	public int mX, mY;
	public bool mIsAnimBlast = false;

	public enum DIRECTION
	{
		LEFT,RIGHT,UP,DOWN,NONE
	}

	public Animals.DIRECTION mDirection=DIRECTION.NONE;
	public Animals(int x, int y,int aId,int aIndex)
	{
		this.ANIMALPATH_ID = aId;
		this.mAnimIndex = aIndex;
		this.mX = x;
		this.mY = y;
		mTextureAnimal=Resources.Load<Texture2D>("game/" + ANIMALPATH_ID + "/" + 1);
		mRectAnimal = new Rect(ScaleX(x), ScaleY(y),
			ScaleX(this.mTextureAnimal.width), ScaleY(this.mTextureAnimal.height));
	}
	int counter;
	int id;
	public void update()
	{
		if(mIsAnimBlast)
		{
			// When mIsAnimBlast is set, the rect is rebuilt at the stored mX, mY with the texture
			// shrunk by 10 before scaling, and the flag is cleared so this happens once per set.
			mRectAnimal=new Rect(ScaleX(mX), ScaleY(mY),ScaleX(this.mTextureAnimal.width-10), ScaleY(this.mTextureAnimal.height-10));

			mIsAnimBlast=false;
		}
		counter++;
		// The frame advances once counter passes 10, so every 11 update calls. id starts at 0, so
		// the first advance loads frame 1, then 2 through 6, then wraps back to 1.
		if(counter>10)
		{
			if(id<6)
			{
				id++;
			}
			else
			{
				id=1;
			}

			mTextureAnimal=Resources.Load<Texture2D>("game/" + ANIMALPATH_ID + "/" + id);
			counter=0;

		}

	}

	public delegate void CheckAnimalDelegate(int aIndex);
	public event CheckAnimalDelegate mAnimalEvent;


	public void handleAnimal(int aX, int aY)
	{
		GUI.Label(mRectAnimal, "Called...", GUIStyle.none);
		if (mRectAnimal.Contains(new Vector2(aX,aY)))
		{
			GUI.Label(new Rect(300,500,200,200), "Intersected...Id" + mAnimIndex, GUIStyle.none);
			// The event is invoked without a null check, so at least one subscriber must be
			// attached before a hit happens.
			mAnimalEvent( mAnimIndex);
		}
	}
	public void draw()
	{
		GUI.DrawTexture(mRectAnimal, mTextureAnimal);
	}


	/// <summary>
	/// Grows x by the percent the screen width differs from 480. For example, a width of 960 gives
	/// fw = 100, so 50 becomes 100, which is the same as x*Screen.width/480.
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
		// Same as ScaleX but against an 800 height. For example, a height of 400 gives fy = -50,
		// so 200 becomes 100.
		float fy=(Screen.height- 800f)/800f *100f; //for float value.
		float fy1=(y*fy)/100;

		return y+fy1;
	}
}
