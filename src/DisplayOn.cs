using UnityEngine;

/// <summary>
/// Plays the display animation only while t is held.
/// </summary>
public class DisplayOn : MonoBehaviour
{
    
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Looked up every frame; needs an Animator on the same object.
        Animator myAnimator = GetComponent<Animator>();

        if (Input.GetKey("t"))
        {
            myAnimator.SetBool("DisplayOn", true);
        }
        else
        {
            myAnimator.SetBool("DisplayOn", false);
        }
    }
}
