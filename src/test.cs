using UnityEngine;

/// <summary>
/// Quits the application through exit(), typically called from a UI event.
/// </summary>
public class test : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void exit()
	{
		Application.Quit ();
	}
}
