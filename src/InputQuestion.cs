/*
 * Four-digit code entry on a keypad. Each OnClickButton call posts a click sound and places the
 * pressed digit's sprite into the next empty slot; a press with all four slots full clears them
 * instead. After every press the slots are compared with a fixed sprite sequence. On a match the
 * clear step runs one second later, posting the clear sound, returning from the monitor camera to
 * the main camera, enabling the ticket object and destroying Ui2.
 */
using UnityEngine;
using UnityEngine.UI;
using AK.Wwise;

public class InputQuestion : MonoBehaviour
{
    public AK.Wwise.Event MyEvent;
    public AK.Wwise.Event ClearEvent;

    public GameObject monitorCamera;
    public GameObject mainCamera;

    public GameObject GetTicket;

    public GameObject Ui2;

    public Image button0;
    public Image button1;
    public Image button2;
    public Image button3;

    /// <summary>
    /// Digit sprites by keypad position: through the currentMark fields and GetSource, position n
    /// ends up showing markSource n, for n from 0 to 9.
    /// </summary>
    public Sprite markSource0;
    public Sprite markSource1;
    public Sprite markSource2;
    public Sprite markSource3;
    public Sprite markSource4;
    public Sprite markSource5;
    public Sprite markSource6;
    public Sprite markSource7;
    public Sprite markSource8;
    public Sprite markSource9;

    /// <summary>
    /// The four displayed slots, read by OnClickButton and IsClear; a null sprite marks a slot as
    /// empty.
    /// </summary>
    Image slot0 = null;
    Image slot1 = null;
    Image slot2 = null;
    Image slot3 = null;

    /// <summary>
    /// Keypad position n uses currentMark n; each holds the enum member one above n, wrapping 9 to
    /// Zero, and GetSource undoes that shift.
    /// </summary>
    Mark currentMark0 = Mark.One;
    Mark currentMark1 = Mark.Two;
    Mark currentMark2 = Mark.Three;
    Mark currentMark3 = Mark.Four;
    Mark currentMark4 = Mark.Five;
    Mark currentMark5 = Mark.Six;
    Mark currentMark6 = Mark.Seven;
    Mark currentMark7 = Mark.Eight;
    Mark currentMark8 = Mark.Nine;
    Mark currentMark9 = Mark.Zero;

    enum Mark
    {
        Zero,
        One,
        Two,
        Three,
        Four,
        Five,
        Six,
        Seven,
        Eight,
        Nine
    }

    /// <summary>
    /// GameObject.Find returns only active objects, so the four slot images must be active here or
    /// later clicks throw on null.
    /// </summary>
    void Start()
    {
        slot0 = GameObject.Find("Image").GetComponent<Image>();
        slot1 = GameObject.Find("Image1").GetComponent<Image>();
        slot2 = GameObject.Find("Image2").GetComponent<Image>();
        slot3 = GameObject.Find("Image3").GetComponent<Image>();
    }

    /// <summary>
    /// Example: from empty slots, presses 0, 0, 0, 5 fill the slots in order and the fourth press
    /// makes IsClear true. A fifth press with all slots full only clears them, and the digit
    /// pressed is dropped.
    /// </summary>
    public void OnClickButton(int position)
    {
        MyEvent.Post(gameObject);

        // The ShowMarkImage methods write to button0 to button3, not slot0 to slot3, so the next
        // empty slot advances only if each button field references the same Image as its slot.
        if (slot0.sprite == null)
        {
            ShowMarkImage(position);
        }
        else if (slot1.sprite == null)
        {
            ShowMarkImage2(position);
        }
        else if (slot2.sprite == null)
        {
            ShowMarkImage3(position);
        }
        else if (slot3.sprite == null)
        {
            ShowMarkImage4(position);
        }
        else
        {
            ResetSlots();
        }

        // Checked after every press, so the clear is scheduled as soon as the fourth matching
        // digit lands.
        if (IsClear() == true)
        {
            // Cleared runs one second later even if a press during that second changes the slots.
            Invoke("Cleared", 1.0f);
        }
    }

    bool IsClear()
    {
        // Compares sprite references, not digits: the slots must hold exactly these assets in this
        // order.
        if ((slot0.sprite == markSource0) &&
            (slot1.sprite == markSource0) &&
            (slot2.sprite == markSource0) &&
            (slot3.sprite == markSource5))
        {
            return true;
        }
        return false;

    }

    /// <summary>
    /// Reached only through the Invoke in OnClickButton; it hands control back to the main camera
    /// and reveals the ticket object before destroying Ui2.
    /// </summary>
    void Cleared()
    {
        ClearEvent.Post(gameObject);
        monitorCamera.SetActive(false);
        mainCamera.SetActive(true);
        GetTicket.SetActive(true);

        Destroy(Ui2);
    }

    /// <summary>
    /// Clearing to null resets the fill order, so the next press writes the first slot again.
    /// </summary>
    void ResetSlots()
    {
        slot0.sprite = null;
        slot1.sprite = null;
        slot2.sprite = null;
        slot3.sprite = null;
    }

    /// <summary>
    /// Fills the first slot's button image; a position outside 0 to 9 matches no case, leaves the
    /// slot empty and lets the next press target it again.
    /// </summary>
    void ShowMarkImage(int position)
    {
        switch (position)
        {
            case 0:
                button0.sprite = GetSource(currentMark0);
                break;
            case 1:
                button0.sprite = GetSource(currentMark1);
                break;
            case 2:
                button0.sprite = GetSource(currentMark2);
                break;
            case 3:
                button0.sprite = GetSource(currentMark3);
                break;
            case 4:
                button0.sprite = GetSource(currentMark4);
                break;
            case 5:
                button0.sprite = GetSource(currentMark5);
                break;
            case 6:
                button0.sprite = GetSource(currentMark6);
                break;
            case 7:
                button0.sprite = GetSource(currentMark7);
                break;
            case 8:
                button0.sprite = GetSource(currentMark8);
                break;
            case 9:
                button0.sprite = GetSource(currentMark9);
                break;
        }
    }

    /// <summary>
    /// Same mapping as ShowMarkImage, written to the second slot's button image.
    /// </summary>
    void ShowMarkImage2(int position)
    {
        switch (position)
        {
            case 0:
                button1.sprite = GetSource(currentMark0);
                break;
            case 1:
                button1.sprite = GetSource(currentMark1);
                break;
            case 2:
                button1.sprite = GetSource(currentMark2);
                break;
            case 3:
                button1.sprite = GetSource(currentMark3);
                break;
            case 4:
                button1.sprite = GetSource(currentMark4);
                break;
            case 5:
                button1.sprite = GetSource(currentMark5);
                break;
            case 6:
                button1.sprite = GetSource(currentMark6);
                break;
            case 7:
                button1.sprite = GetSource(currentMark7);
                break;
            case 8:
                button1.sprite = GetSource(currentMark8);
                break;
            case 9:
                button1.sprite = GetSource(currentMark9);
                break;
        }
    }

    /// <summary>
    /// Same mapping for the third slot.
    /// </summary>
    void ShowMarkImage3(int position)
    {
        switch (position)
        {
            case 0:
                button2.sprite = GetSource(currentMark0);
                break;
            case 1:
                button2.sprite = GetSource(currentMark1);
                break;
            case 2:
                button2.sprite = GetSource(currentMark2);
                break;
            case 3:
                button2.sprite = GetSource(currentMark3);
                break;
            case 4:
                button2.sprite = GetSource(currentMark4);
                break;
            case 5:
                button2.sprite = GetSource(currentMark5);
                break;
            case 6:
                button2.sprite = GetSource(currentMark6);
                break;
            case 7:
                button2.sprite = GetSource(currentMark7);
                break;
            case 8:
                button2.sprite = GetSource(currentMark8);
                break;
            case 9:
                button2.sprite = GetSource(currentMark9);
                break;
        }
    }

    /// <summary>
    /// Same mapping for the fourth slot, the last one before a press triggers the reset.
    /// </summary>
    void ShowMarkImage4(int position)
    {
        switch (position)
        {
            case 0:
                button3.sprite = GetSource(currentMark0);
                break;
            case 1:
                button3.sprite = GetSource(currentMark1);
                break;
            case 2:
                button3.sprite = GetSource(currentMark2);
                break;
            case 3:
                button3.sprite = GetSource(currentMark3);
                break;
            case 4:
                button3.sprite = GetSource(currentMark4);
                break;
            case 5:
                button3.sprite = GetSource(currentMark5);
                break;
            case 6:
                button3.sprite = GetSource(currentMark6);
                break;
            case 7:
                button3.sprite = GetSource(currentMark7);
                break;
            case 8:
                button3.sprite = GetSource(currentMark8);
                break;
            case 9:
                button3.sprite = GetSource(currentMark9);
                break;
        }
    }

    /// <summary>
    /// Converts a Mark back to the sprite one step down, so Mark.One returns markSource0 and
    /// Mark.Zero wraps to markSource9; position 5 holds Mark.Six, which returns markSource5.
    /// </summary>
    private Sprite GetSource(Mark mark)
    {
        switch (mark)
        {
            case Mark.One:
                return markSource0;
            case Mark.Two:
                return markSource1;
            case Mark.Three:
                return markSource2;
            case Mark.Four:
                return markSource3;
            case Mark.Five:
                return markSource4;
            case Mark.Six:
                return markSource5;
            case Mark.Seven:
                return markSource6;
            case Mark.Eight:
                return markSource7;
            case Mark.Nine:
                return markSource8;
            case Mark.Zero:
                return markSource9;
            // Only reached for a Mark value outside the ten named members.
            default:
                return null;
        }
    }
}
