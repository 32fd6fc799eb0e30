/*
 * A falling, spinning disk drawn with immediate-mode GUI. It picks a random sprite 1 to 7 for the
 * current wire type, and draws sprite 8 on top while mIsWrongPressed is set. Each update call adds
 * one degree of rotation, recenters the pivot on the rect and, once mIsPressed is set, moves the
 * disk down. onGUI draws either rotated around that pivot or flat, depending on the static
 * mIsAnimated.
 */
using System;
using UnityEngine;

public class Disk{
	public Rect mRect;
	public int mDiskId;
	int mWidth, mHeight, incr;
	private Texture2D mTextueDisk;
	private Texture2D mTextueDiskBurned;
	public bool mIsPressed, mIsWrongPressed;
	public static bool mIsAnimated = true;

	private int mRotation;
	private Vector2 PivotPoint = new Vector2();
	public Disk(float x, float y){
		mDiskId = UnityEngine.Random.Range(1, 8);
		mTextueDisk = Resources.Load<Texture2D>("game/wire/"+GameModel.mWireTypeMode+"/" + mDiskId);
		
		mTextueDiskBurned = Resources.Load<Texture2D>("game/wire/"+GameModel.mWireTypeMode+"/" + 8);
		
		// Height uses the scaled texture width, so the disk stays square.
		mRect = new Rect(ScaleX(x), ScaleY(y), ScaleX(mTextueDisk.width), ScaleX(mTextueDisk.width));
		
		// Fall step per update: 5% of screen height, for example 40 pixels at 800 high.
		incr = Screen.height*5/100;
	}
	
	public void onGUI(){
		if(mIsAnimated){
			
			Matrix4x4 m = GUI.matrix ;
			
			GUIUtility.RotateAroundPivot ( mRotation, PivotPoint ) ;
			
			GUI.DrawTexture(mRect, mTextueDisk);
			if(mIsWrongPressed)
				GUI.DrawTexture(mRect,mTextueDiskBurned);
			
			// Restoring the saved matrix keeps the rotation from affecting later GUI drawing.
			GUI.matrix = m;
			}else{
				GUI.DrawTexture(mRect, mTextueDisk);
				if(mIsWrongPressed)
				GUI.DrawTexture(mRect,mTextueDiskBurned);
			}
	}
	
	public void update(){
		// Keeps falling until its top edge reaches one scaled disk width past the bottom of the
		// screen.
		if(mIsPressed && mRect.y < Screen.height + ScaleX(mTextueDisk.width)){
			mRect.y+=incr;
		}
		
		PivotPoint.x = mRect.x + mRect.width / 2 ;
		PivotPoint.y = mRect.y + mRect.height / 2 ;
		
		mRotation+=1;
	}
	
	 private float ScaleX(float x){
		var scalor = (Screen.width - 480.0f) / (480.0f) * 100.0f;
		var dif = (x * scalor) / 100.0f;
		return x + dif;
	}
	
	private float ScaleY(float y){
		var scalor = (Screen.height - 800.0f) / (800.0f) * 100.0f;
		var dif = (y * scalor) / 100.0f;
		return y + dif;
	}
	
}
