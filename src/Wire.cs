using UnityEngine;

/// <summary>
/// Has no behaviour; it only marks a GameObject.
/// </summary>
public class Wire : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
