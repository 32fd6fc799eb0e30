using UnityEngine;

public class GameOption : MonoBehaviour
{

    /// <summary>
    /// These empty handlers do nothing, so this behaviour has no effect while attached.
    /// </summary>
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnGUI()
    {

    }
}
