/*
 * On start, loads a wire sprite for GameModel.mWireTypeMode and puts it on the first
 * SpriteRenderer of this object or its children. Type 8 uses GameModel.mSingleColorId as the
 * sprite index, the one-color types use index 1, and all other types use a random index. In mode 4
 * that random index narrows to 1–3 or 4–6, depending on GameModel.mIsChageColorType.
 */
using System;
using UnityEngine;

public class ChangeBg1 : MonoBehaviour {
	private SpriteRenderer[] myRenderer;
	private SpriteRenderer[] myRenderer1;
	private Sprite _Sprite;
	private Sprite _Sprite1;
	private static bool mIsResized = false;

	private bool IsOneColorWires(int aWireTypeNo){
		if(aWireTypeNo == 5  || aWireTypeNo == 7 
			|| aWireTypeNo == 12 || aWireTypeNo == 13
			|| aWireTypeNo == 10 || aWireTypeNo == 11)
		  return true;

		  return false;
	}

	public static bool IsWireCurved(int aWireTypeNo){
		if(aWireTypeNo == 1
			|| aWireTypeNo == 3 || aWireTypeNo == 5
			|| aWireTypeNo == 6 
			|| aWireTypeNo == 8 || aWireTypeNo == 13)
		  return true;

		  return false;
	}

	public bool IsOneWireWithMultipleColors(int aWireTypeNo){
		if(aWireTypeNo == 8)
		  return true;

		  return false;
	}
	void Start () {
		myRenderer = gameObject.GetComponentsInChildren<SpriteRenderer>();
		myRenderer1 = gameObject.GetComponentsInChildren<SpriteRenderer>();
		// Integer Random.Range excludes its maximum, so this gives 1 to 7, and the mode 4 ranges
		// give 1 to 3 and 4 to 6.
		var ranNo = UnityEngine.Random.Range(1, 8);
		if(GameModel.mGameModeId == 4){
			if(!GameModel.mIsChageColorType)
			 ranNo = UnityEngine.Random.Range(1, 4);
			 else
			  ranNo = UnityEngine.Random.Range(4, 7);
		}
		
		// Example: OnClickedMad and OnClickedExpert set type 13, which is in the one-color list,
		// so they load game/wire/13/1.
		if(IsOneWireWithMultipleColors(GameModel.mWireTypeMode))
		 _Sprite = Resources.Load("game/wire/"+GameModel.mWireTypeMode + "/"+GameModel.mSingleColorId, typeof(Sprite)) as Sprite;
		else if(IsOneColorWires(GameModel.mWireTypeMode))
		 _Sprite = Resources.Load("game/wire/"+GameModel.mWireTypeMode + "/1", typeof(Sprite)) as Sprite;
		else 
		 _Sprite = Resources.Load("game/wire/"+GameModel.mWireTypeMode + "/"+ranNo, typeof(Sprite)) as Sprite;	
		
		myRenderer[0].sprite = _Sprite; // set the sprite ;

		
	}

}
