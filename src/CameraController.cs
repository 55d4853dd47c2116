/*
 * Switches between the main camera rig and three fixed view cameras while keys are held: m, t and
 * b each activate one view, f clears the view flags, and with no key held the main rig returns
 * only if no flag is set. Because a flag stays true after its key is released, the chosen view
 * persists until f is pressed. The t view also shows Display, turns on the UI after one second and
 * posts its sound once per component lifetime.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    private GameObject mainCamera;
    private GameObject memoCamera;
    private GameObject monitorCamera;
    private GameObject ticketboxCamera;
    public GameObject Display;
    public GameObject Ui;
    public AK.Wwise.Event MyEvent;
    /// <summary>
    /// Set on the first t press so MyEvent is posted only once.
    /// </summary>
    private bool isOnce;
    
    private bool bool_memoCamera;
    private bool bool_monitorCamera;
    private bool bool_ticketboxCamera;


    // Start is called before the first frame update
    private void Start()
    {
        mainCamera = GameObject.Find("OVRCameraRig");
        memoCamera = GameObject.Find("memoCamera");
        monitorCamera = GameObject.Find("monitorCamera");
        ticketboxCamera = GameObject.Find("ticketboxCamera");

        // The cameras are looked up while still active, since GameObject.Find skips inactive
        // objects, and only then hidden.
        memoCamera.SetActive(false);
        monitorCamera.SetActive(false);
        ticketboxCamera.SetActive(false);

        bool_memoCamera = false;
        bool_monitorCamera = false;
        bool_ticketboxCamera= false;
    }

    // Update is called once per frame
    private void Update()
    {
        // Keyinput (Change view-Camera)
        if (Input.GetKey("m"))//Memo
        {
            bool_memoCamera = true;
            mainCamera.SetActive(false);
            memoCamera.SetActive(true);
            monitorCamera.SetActive(false);
            ticketboxCamera.SetActive(false);
            Display.SetActive(false);
        }
        else if (Input.GetKey("t"))//Tablet
        {
            bool_monitorCamera = true;
            mainCamera.SetActive(false);
            monitorCamera.SetActive(true);
            memoCamera.SetActive(false);
            ticketboxCamera.SetActive(false);
            Display.SetActive(true);
            // Each frame with t held schedules another UiOn one second later; repeated calls only
            // set the UI active again.
            Invoke("UiOn", 1.0f);
            if(isOnce == false)
            {
                isOnce = true;
                MyEvent.Post(gameObject);
            }
        }
        else if (Input.GetKey("b"))//Ticket-BOX
        {
            bool_ticketboxCamera = true;
            mainCamera.SetActive(false);
            ticketboxCamera.SetActive(true);
            memoCamera.SetActive(false);
            monitorCamera.SetActive(false);
            Display.SetActive(false);
        }
        else if (Input.GetKey("f"))
        {
            bool_memoCamera = false;
            bool_ticketboxCamera = false;
            bool_monitorCamera = false;
        }
        else
        {
            // Example: press m and release it; bool_memoCamera stays true, so this branch does
            // nothing and the memo view stays on until f clears the flags.
            if (!bool_memoCamera && !bool_ticketboxCamera && !bool_monitorCamera)
            {
                memoCamera.SetActive(false);
                monitorCamera.SetActive(false);
                ticketboxCamera.SetActive(false);
                mainCamera.SetActive(true);
            }
        }
        
    }

    private void UiOn()
    {
        Ui.SetActive(true);
    }
}
