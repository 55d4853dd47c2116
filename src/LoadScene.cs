using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Sends the game on to StartGame as soon as this scene starts.
/// </summary>
public class LoadScene : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        SceneManager.LoadScene("StartGame");
    }

    // Update is called once per frame
    void Update()
    {
    }
}
