/*
 * Second four-digit code entry with the same click-to-fill behaviour: each press posts MyEvent and
 * writes the pressed digit into the first empty slot, or clears all four when they are full. The
 * winning sequence differs, and a match is handled at once. The clear sound posts immediately, Ui1
 * is hidden while Ui2 and Desctop are shown after 0.4 seconds, and Ui1 is destroyed after one
 * second. Slot images are looked up by the names Image to Image3 in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using AK.Wwise;

public class InputQuestion2 : MonoBehaviour
{
    public AK.Wwise.Event ClearEvent;
    public AK.Wwise.Event MyEvent;
 
    public GameObject Display;
    public GameObject Desctop;
    public GameObject Ui1;
    public GameObject Ui2;

    public Image button0;
    public Image button1;
    public Image button2;
    public Image button3;

    /// <summary>
    /// Position n always resolves to markSource n through the currentMark shift and GetSource, for
    /// n from 0 to 9.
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
    /// A slot counts as empty when its sprite is null; these drive both the fill order and the win
    /// check.
    /// </summary>
    Image slot0 = null;
    Image slot1 = null;
    Image slot2 = null;
    Image slot3 = null;

    /// <summary>
    /// Each field holds the Mark one above its position, with 9 wrapping to Zero; GetSource shifts
    /// it back down.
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
    /// Find skips inactive objects, so the slot images must be active when Start runs.
    /// </summary>
    void Start()
    {
        slot0 = GameObject.Find("Image").GetComponent<Image>();
        slot1 = GameObject.Find("Image1").GetComponent<Image>();
        slot2 = GameObject.Find("Image2").GetComponent<Image>();
        slot3 = GameObject.Find("Image3").GetComponent<Image>();
    }

    /// <summary>
    /// Example: presses 0, 2, 9, 4 from empty slots fill the four slots, and the last press calls
    /// Cleared directly.
    /// </summary>
    public void OnClickButton(int position)
    {
        MyEvent.Post(gameObject);

        // The fill order reads slotN but the ShowMarkImage methods write buttonN, so the slots
        // advance only when each button field points at the Image of the same index.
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
            // The press that clears all four slots does not record its digit.
            ResetSlots();
        }

        // Evaluated on every press; a match calls Cleared in the same frame.
        if (IsClear() == true)
        {
            Cleared();
        }
    }

    bool IsClear()
    {
        // Matches by sprite asset reference in slot order, so the same digits in another order
        // fail.
        if ((slot0.sprite == markSource0) &&
            (slot1.sprite == markSource2) &&
            (slot2.sprite == markSource9) &&
            (slot3.sprite == markSource4))
        {
            return true;
        }
        return false;

    }

    /// <summary>
    /// The two Invokes run in order: UiOn at 0.4 seconds swaps the visible UI, then UiDestroy at
    /// 1.0 seconds removes Ui1, which is already inactive by then.
    /// </summary>
    void Cleared()
    {
        ClearEvent.Post(gameObject);
        Invoke("UiOn", 0.4f);
        Invoke("UiDestroy", 1.0f);
     }

    /// <summary>
    /// Setting every slot back to null makes the next press start again at slot0.
    /// </summary>
    void ResetSlots()
    {
        slot0.sprite = null;
        slot1.sprite = null;
        slot2.sprite = null;
        slot3.sprite = null;
    }

    /// <summary>
    /// Ui1 is deactivated here, 0.6 seconds before UiDestroy removes it.
    /// </summary>
    void UiOn()
    {
        Ui1.SetActive(false);
        Ui2.SetActive(true);
        Desctop.SetActive(true);
    }

    void UiDestroy()
    {
        Destroy(Ui1);
    }

    /// <summary>
    /// Puts the digit for position into the first slot's button; a value outside 0 to 9 hits no
    /// case, so nothing changes and the slot stays empty for the next press.
    /// </summary>
    void ShowMarkImage(int position)
    {
        switch(position)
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
    /// Second slot's button, with the same position mapping.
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
    /// Third slot's button, same mapping.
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
    /// Fourth slot's button; once it is filled, the next press resets instead.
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
    /// Maps a Mark to the sprite one below it: Mark.Three gives markSource2, and Mark.Zero wraps
    /// round to markSource9.
    /// </summary>
    private Sprite GetSource(Mark mark)
    {
        switch(mark)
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
            // Unreachable for the ten declared members; only an out-of-range Mark value lands
            // here.
            default:
                return null;
        }
    
    }
}
