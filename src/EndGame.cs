using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Quit button; Application.Quit has no effect in the editor.
/// </summary>
public class EndGame : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    public void OnClickButton()
    {
        Application.Quit();
    }
}
