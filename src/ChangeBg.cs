/*
 * Picks a random background sprite, game/1/1 to game/1/7, on start and assigns it to the first
 * SpriteRenderer on this object or its children.
 */
using System;
using UnityEngine;

public class ChangeBg : MonoBehaviour {
	private SpriteRenderer[] myRenderer;
	private Sprite _Sprite;
	private static bool mIsResized = false;
	// Use this for initialization
	void Start () {
		myRenderer = gameObject.GetComponentsInChildren<SpriteRenderer>();
		var ranNo = UnityEngine.Random.Range(1, 8);
		
		_Sprite = Resources.Load("game/1/"+ranNo, typeof(Sprite)) as Sprite;	
		myRenderer[0].sprite = _Sprite; // set the sprite ;


	}

}
