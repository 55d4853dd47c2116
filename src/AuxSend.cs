using UnityEngine;

/// <summary>
/// Holds an aux bus reference for the Inspector; no behaviour runs here.
/// </summary>
public class AuxSend : MonoBehaviour
{
    public AK.Wwise.AuxBus myAUX;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
