/*
 * When OnUserAction is called, puts itemSource0 into the image of the object named ItemImage,
 * posts a sound and destroys this object, so it can be collected once.
 */
using UnityEngine;
using UnityEngine.UI;
using AK.Wwise;

[RequireComponent(typeof(Rigidbody))]
public class GetPhone : MonoBehaviour
{
    public Sprite itemSource0;
    public AK.Wwise.Event MyEvent;
    private Rigidbody rigidBody;
    Image phone = null;

    // Start is called before the first frame update
    void Start()
    {
        rigidBody = gameObject.GetComponent<Rigidbody>();
        phone = GameObject.Find("ItemImage").GetComponent<Image>();

    }

    public void OnUserAction()
    {
        phone.sprite = itemSource0;
        MyEvent.Post(gameObject);
        Destroy(gameObject);
    }
}
