/*
 * When an object tagged Item enters this trigger, destroys that object and shows itemSource0 in
 * the image of the object named ItemImage, found once in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemUi : MonoBehaviour
{
    public Sprite itemSource0;
    public Sprite itemSource1;

    Image item = null;

    // Start is called before the first frame update
    void Start()
    {
        item = GameObject.Find("ItemImage").GetComponent<Image>();
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("Item"))
        {
            item.sprite = itemSource0;
            Destroy(other.gameObject);
        }
    }
}
