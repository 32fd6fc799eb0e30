using UnityEngine;

public class gameOverNotifier : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    /// <summary>
    /// Called when the game-over animation ends; does nothing when no GamePlay instance is
    /// registered.
    /// </summary>
    public void gameOverAnimationCompleted()
    {
        if (GamePlay.mGamePlayGlobal != null)
        {
            GamePlay.mGamePlayGlobal.showGameOverDialog();
        }

    }
}
