/*
 * Holds only empty Start and Update methods, so attaching it changes nothing at runtime.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BackButton : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}
