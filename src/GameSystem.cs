/*
 * On each left mouse release, checks the UI object currently selected in the EventSystem and posts
 * MyEvent when it is named Answer1. Start overwrites the inspector's eventsystem with the object
 * named EventSystem.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using AK.Wwise;

public class GameSystem : MonoBehaviour
{
    public GameObject mainCmera;
    public EventSystem eventsystem;
    public AK.Wwise.Event MyEvent;

    // Start is called before the first frame update
    void Start()
    {
        eventsystem = GameObject.Find("EventSystem").GetComponent<EventSystem>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonUp(0) && eventsystem.currentSelectedGameObject != null)
        {
            string selectedObjectName = eventsystem.currentSelectedGameObject.name;

            if (selectedObjectName == "Answer1")
            {
                Answer();
            }
        }
    }

    public void Answer()
    {
        MyEvent.Post(gameObject);
    }
}
