using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Holds a button and sprite reference but Start does nothing with them.
/// </summary>
public class CurvedButton : MonoBehaviour {
    Button button;
    Sprite _Sprite;
    // Use this for initialization
    void Start () {
        
    }

}
