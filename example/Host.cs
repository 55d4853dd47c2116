// The start: plays the host's part that the engine and its scenes would play. It makes the scenes'
// objects, sets their fields, wires the buttons, reads commands (one a line) and runs frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Every run goes through the static Engine, so Run begins with Engine.Reset; only the sprites
/// below outlive it, and as plain Objects rather than GameObjects they are never in the engine's
/// object list.
/// </summary>
public static class Host
{
    // Sprites are assets: made once, shared by every load of the scene. Blank, with names.
    static readonly Dictionary<string, Sprite> sprites = new[] { "phone", "ticket", "key", "sent", "reply",
        "correct reply", "1", "2", "3", "4", "5", "6", "7", "8", "9", "0" }.ToDictionary(n => n, n => new Sprite { name = n });

    // What the scene wires to each button's click; N is the keypad position.
    static readonly Dictionary<string, Action<GameObject, int>> clicks = new Dictionary<string, Action<GameObject, int>>
    {
        ["Answer1"] = (button, n) => button.GetComponent<ButtonAnswer>().OnClick(),
        ["Answer2"] = (button, n) => button.GetComponent<ButtonScript>().OnClick(),
        ["Ui1"] = (button, n) => button.GetComponent<InputQuestion2>().OnClickButton(n),
        ["Ui2"] = (button, n) => button.GetComponent<InputQuestion>().OnClickButton(n),
        ["Quit"] = (button, n) => button.GetComponent<EndGame>().OnClickButton(),
    };

    public static void Main() => Run(Console.In);

    // Boots, then runs the commands until the input ends or the game quits.
    public static void Run(TextReader input)
    {
        // Reset also empties the scene table, so the scenes must be registered after it, not
        // before.
        Engine.Reset();
        Engine.scenes["Boot"] = () => new GameObject("LoadScene").AddComponent<LoadScene>();
        Engine.scenes["StartGame"] = MakeStartGame;
        // Load runs the Boot factory at once, so the LoadScene object exists before the first
        // frame.
        Engine.Load("Boot");
        // The first frame's LoadScene loads StartGame; the second starts its scripts.
        Engine.Frame();
        Engine.Frame();
        string line;
        // The quit flag is checked before each read, so lines after a quitting command are never
        // read: in QuitEndsTheStart, show Quit never runs and quit is the last line printed.
        while (!Engine.quit && (line = input.ReadLine()) != null)
        {
            // Repeated spaces give no empty words; any exception, such as IndexOutOfRangeException
            // for a missing word or FormatException for a bad number, is printed as type and
            // message and the next line is read.
            try { Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)); }
            catch (Exception e) { Console.WriteLine($"{e.GetType().Name}: {e.Message}"); }
        }
    }

    /// <summary>
    /// The first switch holds the commands that need no shown object and run no frame of their own,
    /// apart from wait; the rest look up a shown target, act on it and then run one frame.
    /// </summary>
    static void Command(string[] word)
    {
        if (word.Length == 0) return;
        switch (word[0])
        {
            case "key":
                Input.key = word.Length > 1 ? word[1] : null;
                return;
            case "mouse":
                // The values stay set and are read every frame until the next mouse command, so
                // mouse 0 0 is needed to stop the turning.
                Input.mouseX = Number(word[1]);
                Input.mouseY = Number(word[2]);
                return;
            case "wait":
                // Seconds become frames at 50 a second, matching the fixed 0.02 deltaTime: wait
                // 1.2 runs 60 frames, wait 0.1 runs 5; the loop stops early once a frame quits the
                // game.
                for (int n = (int)Math.Round(Number(word[1]) * 50); n > 0 && !Engine.quit; n--) Engine.Frame();
                return;
            case "show":
                var any = Engine.FindAny(word[1]);
                Console.WriteLine(any ? $"{any.name}: {(any.activeInHierarchy ? "shown" : "hidden")}, position {any.transform.position}, angles {any.transform.eulerAngles}"
                    : $"no {word[1]}");
                return;
        }
        // For enter, the second word is the zone and the third the object walking in: enter Player
        // Key sends Key's collider to Player's scripts. An unknown first word still looks up its
        // second word, so it is reported as unknown only when that object is shown.
        var target = Shown(word[word[0] == "enter" ? 2 : 1]);
        if (!target) return;
        switch (word[0])
        {
            case "use":
                target.SendMessage("OnUserAction");
                break;
            case "click":
                // The clicked object is selected before its handler runs, so a handler reading the
                // current selection sees it; with no shown EventSystem the index throws and the
                // exception is printed.
                UnityEngine.Object.FindObjectsOfType<EventSystem>()[0].SetSelectedGameObject(target);
                // A shown object missing from the table is still selected and still counts as a
                // mouse release; the keypad position defaults to 0.
                if (clicks.TryGetValue(target.name, out var click)) click(target, word.Length > 2 ? int.Parse(word[2]) : 0);
                // Set after the handler so the frame below sees the button let go once; Frame
                // clears it again.
                Input.mouseUp = true;
                break;
            case "enter":
                var zone = Shown(word[1]);
                if (!zone) return;
                var collider = target.GetComponent<Collider>();
                if (!collider)
                {
                    Console.WriteLine($"{target.name} has no collider");
                    return;
                }
                zone.SendMessage("OnTriggerEnter", collider);
                break;
            case "move":
                target.transform.position = new Vector3(Number(word[2]), Number(word[3]), Number(word[4]));
                break;
            default:
                Console.WriteLine($"unknown command {word[0]}");
                return;
        }
        // Only use, click, enter and move get here, each followed by one frame so Update and due
        // invokes see the change.
        Engine.Frame();
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>
    /// GameObject.Find here sees only objects shown in the hierarchy; a miss is printed and gives
    /// null.
    /// </summary>
    static GameObject Shown(string name)
    {
        var found = GameObject.Find(name);
        if (!found) Console.WriteLine($"{name} is not there or not shown");
        return found;
    }

    /// <summary>
    /// Runs during scene making, when Engine.loading mutes Print, so SetActive(false) prints
    /// nothing; a hidden parent also hides its children through activeInHierarchy.
    /// </summary>
    static GameObject Make(string name, bool active = true, GameObject parent = null, string tag = "Untagged")
    {
        var made = new GameObject(name) { tag = tag };
        made.transform.parent = parent?.transform;
        made.SetActive(active);
        return made;
    }

    // The keypads' Inspector fields: the four slots, and markSourceN showing the digit on position N.
    static void Keypad(MonoBehaviour pad, Image[] slots)
    {
        var type = pad.GetType();
        for (int i = 0; i < 4; i++) type.GetField("button" + i).SetValue(pad, slots[i]);
        // Position i gets the sprite named (i + 1) % 10: position 0 shows 1, position 8 shows 9,
        // position 9 shows 0.
        for (int i = 0; i < 10; i++) type.GetField("markSource" + i).SetValue(pad, sprites[((i + 1) % 10).ToString()]);
        type.GetField("MyEvent").SetValue(pad, new AK.Wwise.Event("Push"));
        type.GetField("ClearEvent").SetValue(pad, new AK.Wwise.Event("Clear"));
    }

    /// <summary>
    /// Called inside Engine.Load while loading is set, so AddComponent wakes nothing; Load's Awaken
    /// runs after this returns, so every field assigned below is in place before any Awake, and
    /// scripts on hidden objects wait until shown.
    /// </summary>
    static void MakeStartGame()
    {
        Make("BGM");
        Make("EventSystem").AddComponent<EventSystem>();
        var itemUi = Make("ItemUI");
        itemUi.AddComponent<KeepObject>();
        itemUi.AddComponent<KeepUi>();
        Make("ItemImage", parent: itemUi).AddComponent<Image>();
        var rig = Make("OVRCameraRig", tag: "MainCamera");
        rig.AddComponent<Camera>();
        rig.AddComponent<RotateCamera>();
        var cameras = Make("Cameras").AddComponent<CameraController>();
        Make("memoCamera");
        var monitorCamera = Make("monitorCamera");
        Make("ticketboxCamera");
        var display = Make("Display", false);
        display.AddComponent<Animator>();
        display.AddComponent<DisplayOn>();
        var ui1 = Make("Ui1", false);
        var lockScreen = ui1.AddComponent<InputQuestion2>();
        var slots = new[] { "Image", "Image1", "Image2", "Image3" }.Select(n => Make(n).AddComponent<Image>()).ToArray();
        var ui2 = Make("Ui2", false);
        var ticketPad = ui2.AddComponent<InputQuestion>();
        var desctop = Make("Desctop", false);
        var ticket = Make("Ticket", false);
        var getTicket = ticket.AddComponent<GetTicket>();
        ticket.AddComponent<Rigidbody>();
        var phone = Make("Phone");
        var getPhone = phone.AddComponent<GetPhone>();
        phone.AddComponent<Rigidbody>();
        phone.AddComponent<Collider>();
        var player = Make("Player", tag: "Player");
        player.AddComponent<ItemUi>().itemSource0 = sprites["key"];
        player.AddComponent<Collider>();
        Make("Key", tag: "Item").AddComponent<Collider>();
        var train = Make("Train");
        var leaveTrain = train.AddComponent<LeaveTrain>();
        train.AddComponent<Animator>().enabled = false;
        Make("TrainIdle");
        var phoneDisplay = Make("PhoneDisplay");
        Make("LineImage", parent: phoneDisplay).AddComponent<Image>();
        Make("LINE", parent: phoneDisplay);
        Make("LINE2", parent: phoneDisplay);
        var correct = Make("correct", false, phoneDisplay);
        var answer = Make("Answer1", parent: phoneDisplay).AddComponent<ButtonAnswer>();
        var wrong = Make("Answer2", parent: phoneDisplay).AddComponent<ButtonScript>();
        Make("DoorV3").AddComponent<Animator>().enabled = false;
        var goalDoor = Make("GoalDoor", false);
        Make("GameSystem").AddComponent<GameSystem>().MyEvent = new AK.Wwise.Event("Answer1");
        var credits = Make("CreditArea").AddComponent<EndCregit>();
        var endCamera = Make("EndCamera", false);
        Make("Quit").AddComponent<EndGame>();

        (cameras.Display, cameras.Ui, cameras.MyEvent) = (display, ui1, new AK.Wwise.Event("Tablet"));
        Keypad(lockScreen, slots);
        (lockScreen.Display, lockScreen.Desctop, lockScreen.Ui1, lockScreen.Ui2) = (display, desctop, ui1, ui2);
        // Both keypads get the same four slot Images, so digits typed on one stay visible on the
        // other.
        Keypad(ticketPad, slots);
        (ticketPad.monitorCamera, ticketPad.mainCamera, ticketPad.GetTicket, ticketPad.Ui2) = (monitorCamera, rig, ticket, ui2);
        (getTicket.itemSource0, getTicket.MyEvent) = (sprites["ticket"], new AK.Wwise.Event("GetItem"));
        (getPhone.itemSource0, getPhone.MyEvent) = (sprites["phone"], new AK.Wwise.Event("GetItem"));
        (leaveTrain.MusicA, leaveTrain.MusicB, leaveTrain.TrainDoor, leaveTrain.WarpScene) =
            (Make("MusicA", false), Make("MusicB", false), Make("TrainDoor", false), Make("WarpScene"));
        leaveTrain.MyState = new AK.Wwise.State("Leave");
        (answer.MyEvent, answer.ReturnEvent, answer.GoalEvent) = (new AK.Wwise.Event("Send"), new AK.Wwise.Event("Reply"), new AK.Wwise.Event("Goal"));
        (answer.mySwitch, answer.correct, answer.SendLineSource, answer.CorrectLineSource) =
            (new AK.Wwise.Switch("GoalMusic"), correct, sprites["sent"], sprites["correct reply"]);
        (answer.mainCamera, answer.PhoneDisplay, answer.GoalDoor) = (rig, phoneDisplay, goalDoor);
        (wrong.MyEvent, wrong.ReturnEvent, wrong.SendLineSource, wrong.ReturnLineSource) =
            (new AK.Wwise.Event("Send"), new AK.Wwise.Event("Reply"), sprites["sent"], sprites["reply"]);
        (credits.EndCamera, credits.MainCamera, credits.mySwitch) = (endCamera, rig, new AK.Wwise.Switch("CreditMusic"));
    }
}
