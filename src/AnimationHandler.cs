using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class AnimationHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//Call this method when animation is completed. In Unity animation editor:-
	//Define an animation event and call this method.
	public void msgAnimationCompleted()
	{
	}


}
