/*
 * Collectible pickup: OnUserAction sets itemSource0 on the ItemImage image found in Start, posts
 * MyEvent and destroys this object; Start must run first or the image reference is null.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using AK.Wwise;

[RequireComponent(typeof(Rigidbody))]
public class GetTicket : MonoBehaviour
{
    public Sprite itemSource0;
    public AK.Wwise.Event MyEvent;
    private Rigidbody rigidBody;
    Image ticket = null;

    // Start is called before the first frame update
    void Start()
    {
        rigidBody = gameObject.GetComponent<Rigidbody>();
        ticket = GameObject.Find("ItemImage").GetComponent<Image>();

    }

    public void OnUserAction()
    {
        ticket.sprite = itemSource0;
        MyEvent.Post(gameObject);
        Destroy(gameObject);
    }
}
