/*
 * Drives the whole start through Host.Run with scripted command text, captures what it writes to
 * the console, then checks lines in order, at a set index or by count. Some tests also inspect the
 * static Engine's objects after a run, which still hold the world the last Play left behind.
 * Because Engine and Console.Out are process-wide, the assembly attribute turns off parallel test
 * runs, and each Play starts over from the Engine.Reset inside Run.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test types commands to the start (example/) and reads what it prints.
public class JobTests
{
    /// <summary>
    /// Holds T for 60 frames, long enough for Ui1 to appear (it is still hidden after 0.9 seconds
    /// and shown 0.2 later in KeysSwitchViewsThatStayUntilF), then releases it.
    /// </summary>
    const string Tablet = "key t\nwait 1.2\nkey\nwait 1.2\n";
    /// <summary>
    /// Keypad positions 0, 2, 9, 4 show the digits 1, 3, 0, 5, by Host's (i + 1) % 10 mapping.
    /// </summary>
    const string LockCode = "click Ui1 0\nclick Ui1 2\nclick Ui1 9\nclick Ui1 4\nwait 1\n";
    // The first press clears the slots that the lock code left full.
    const string TicketCode = "click Ui2 0\nclick Ui2 0\nclick Ui2 0\nclick Ui2 0\nclick Ui2 5\nwait 1.1\n";
    const string Restart = "use Phone\nclick Answer2\nwait 3\n";

    static string[] Play(string commands)
    {
        var printed = new StringWriter();
        var console = Console.Out;
        Console.SetOut(printed);
        try { Host.Run(new StringReader(commands)); }
        finally { Console.SetOut(console); }
        // Console.Out is restored even if Run throws; output is split on newlines with empty lines
        // dropped and a trailing carriage return trimmed, so Windows line endings compare equal.
        return printed.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => l.TrimEnd('\r')).ToArray();
    }

    /// <summary>
    /// Each expected line must appear after the previous match, so a line expected twice needs two
    /// separate printed copies, as OVRCameraRig hidden does in KeysSwitchViewsThatStayUntilF.
    /// </summary>
    static void InOrder(string[] lines, params string[] expected)
    {
        int at = -1;
        foreach (var line in expected)
        {
            at = Array.IndexOf(lines, line, at + 1);
            Assert.True(at >= 0, $"'{line}' missing or out of order in:\n{string.Join("\n", lines)}");
        }
    }

    /// <summary>
    /// Read after Play returns, from the world the run left; the name is null when the image shows
    /// nothing.
    /// </summary>
    static string Sprite(string name) => Engine.FindAny(name).GetComponent<Image>().sprite?.name;

    [Fact]
    public void BootLoadsStartGame()
    {
        InOrder(Play(""), "scene Boot loaded", "scene StartGame loaded", "TrainIdle hidden");
    }

    [Fact]
    public void MouseTurnsTheRigWithoutRoll()
    {
        // The rig turns through 10 frames of mouse movement, then 5 frames with the mouse still; z
        // staying 0 means no roll crept in.
        Play("mouse 10 5\nwait 0.2\nmouse 0 0\nwait 0.1");
        var angles = Engine.FindAny("OVRCameraRig").transform.eulerAngles;
        Assert.NotEqual(0, angles.x);
        Assert.NotEqual(0, angles.y);
        Assert.Equal(0, angles.z);
    }

    [Fact]
    public void KeysSwitchViewsThatStayUntilF()
    {
        var lines = Play("key m\nwait 0.1\nkey\nwait 0.1\nshow memoCamera\nkey f\nwait 0.1\nkey\nwait 0.1\nkey b\nwait 0.1");
        InOrder(lines, "OVRCameraRig hidden", "memoCamera shown", "memoCamera: shown, position (0, 0, 0), angles (0, 0, 0)",
            "memoCamera hidden", "OVRCameraRig shown", "OVRCameraRig hidden", "ticketboxCamera shown");
        // Play starts again from Engine.Reset, so this run carries none of the memo or ticketbox
        // views over.
        lines = Play("key t\nwait 0.9\nshow Ui1\nwait 0.2\nkey");
        InOrder(lines, "monitorCamera shown", "Display shown", "Wwise: event Tablet posted on Cameras",
            "Ui1: hidden, position (0, 0, 0), angles (0, 0, 0)", "Ui1 shown");
        // T is held for 55 frames, yet the Tablet sound is posted only once.
        Assert.Single(lines, "Wwise: event Tablet posted on Cameras");
        // Switching straight from one view to another hides the one before.
        InOrder(Play("key m\nwait 0.1\nkey t\nwait 0.1\nkey b\nwait 0.1"),
            "memoCamera shown", "monitorCamera shown", "memoCamera hidden", "ticketboxCamera shown", "monitorCamera hidden");
    }

    [Fact]
    public void TabletAnimatesWhileTIsHeld()
    {
        InOrder(Play("key t\nwait 0.1\nkey\nwait 0.1"), "Display: DisplayOn on", "Display: DisplayOn off");
        Assert.False(Engine.FindAny("Display").GetComponent<Animator>().GetBool("DisplayOn"));
    }

    [Fact]
    public void TakingThePhone()
    {
        InOrder(Play("use Phone"), "ItemImage shows phone", "Wwise: event GetItem posted on Phone", "Phone removed");
        Assert.Null(Engine.FindAny("Phone"));
    }

    [Fact]
    public void TakingTheTicketOnceShown()
    {
        var lines = Play("use Ticket\n" + Tablet + LockCode + TicketCode + "use Ticket");
        // The reply to the first command is the eighth line printed, so the test relies on booting
        // printing exactly seven lines before it.
        Assert.Equal("Ticket is not there or not shown", lines[7]);
        InOrder(lines, "Ticket shown", "ItemImage shows ticket", "Ticket removed");
    }

    [Fact]
    public void WalkingIntoAnItemTakesIt()
    {
        InOrder(Play("enter Player Key"), "ItemImage shows key", "Key removed");
    }

    [Fact]
    public void WalkingIntoSomethingNotAnItemChangesNothing()
    {
        var lines = Play("enter Player Phone");
        // The last line is still TrainIdle hidden, one of the boot lines, so the enter and its
        // frame printed nothing after it.
        Assert.Equal("TrainIdle hidden", lines[^1]);
        Assert.NotNull(Engine.FindAny("Phone"));
        Assert.Null(Sprite("ItemImage"));
    }

    [Fact]
    public void TrainWithAnItemLeavesAfterTheRestart()
    {
        var lines = Play(Restart + "wait 6.9\nshow Train\nwait 0.2\nmove Train 0 0 -599\nmove Train 0 0 -601");
        InOrder(lines, "MusicA shown", "scene StartGame loaded", "WarpScene hidden", "MusicB shown", "TrainDoor shown",
            "Wwise: state Leave set", "Train: shown, position (0, 0, 0), angles (0, 0, 0)", "Train: Animator enabled", "Train removed");
        Assert.Single(lines, "MusicA shown");
        Assert.DoesNotContain("WarpScene hidden", lines.TakeWhile(l => l != "scene StartGame loaded"));
    }

    [Fact]
    public void LockScreenOpensOnItsCode()
    {
        var lines = Play(Tablet + LockCode);
        InOrder(lines, "Image shows 1", "Image1 shows 3", "Image2 shows 0", "Image3 shows 5", "Wwise: event Clear posted on Ui1",
            "Ui1 hidden", "Ui2 shown", "Desctop shown", "Ui1 removed");
    }

    [Fact]
    public void TicketKeypadOpensOnItsCode()
    {
        var lines = Play(Tablet + LockCode + TicketCode);
        InOrder(lines, "Ui1 removed", "Image shows nothing", "Image shows 1", "Image1 shows 1", "Image2 shows 1", "Image3 shows 6",
            "Wwise: event Clear posted on Ui2", "monitorCamera hidden", "OVRCameraRig shown", "Ticket shown", "Ui2 removed");
    }

    [Fact]
    public void WrongCodesDoNotOpenAndAFifthPressClears()
    {
        // Positions 0, 2, 9, 5 give 1, 3, 0, 6, one digit off the lock code; the fifth press
        // clears the four slots.
        var wrong = "click Ui1 0\nclick Ui1 2\nclick Ui1 9\nclick Ui1 5\nclick Ui1 0\nwait 1.5\n";
        // On Ui2 the first press clears what the lock code left, then 0, 0, 0, 4 give 1, 1, 1, 5
        // instead of 1, 1, 1, 6, so Ui2 stays open.
        var lines = Play(Tablet + wrong + LockCode + "click Ui2 1\nclick Ui2 0\nclick Ui2 0\nclick Ui2 0\nclick Ui2 4\nwait 1.5");
        InOrder(lines, "Image3 shows 6", "Image shows nothing", "Image1 shows nothing", "Image2 shows nothing", "Image3 shows nothing",
            "Wwise: event Clear posted on Ui1", "Ui1 removed", "Image3 shows 5");
        Assert.Single(lines, "Wwise: event Clear posted on Ui1");
        Assert.DoesNotContain("Wwise: event Clear posted on Ui2", lines);
        Assert.NotNull(GameObject.Find("Ui2"));
    }

    [Fact]
    public void RightAnswerOpensTheGoal()
    {
        var lines = Play("key b\nwait 0.1\nkey\nclick Answer1\nwait 0.9\nshow correct\nwait 0.2\nwait 2");
        InOrder(lines, "Wwise: event Send posted on Answer1", "LineImage shows sent", "correct: hidden, position (0, 0, 0), angles (0, 0, 0)",
            "LineImage shows correct reply", "correct shown", "LINE removed", "Wwise: switch GoalMusic set on BGM",
            "Wwise: event Goal posted on Answer1", "OVRCameraRig shown", "DoorV3: Animator enabled", "GoalDoor shown", "PhoneDisplay removed");
    }

    [Fact]
    public void WrongAnswerStartsOver()
    {
        var lines = Play("click Answer2\nwait 0.9\nshow LINE\nwait 0.2\nwait 2");
        InOrder(lines, "TrainIdle hidden", "Wwise: event Send posted on Answer2", "LineImage shows sent", "LINE: shown, position (0, 0, 0), angles (0, 0, 0)",
            "LineImage shows reply", "Wwise: event Reply posted on Answer2", "scene StartGame loaded", "TrainIdle hidden");
    }

    [Fact]
    public void OnlyAClickOnAnswer1PlaysItsSound()
    {
        Assert.DoesNotContain("Wwise: event Answer1 posted on GameSystem", Play("click Answer2\nclick Quit"));
        Assert.Contains("Wwise: event Answer1 posted on GameSystem", Play("click Answer1"));
    }

    [Fact]
    public void PlayerInTheCreditAreaEndsTheGame()
    {
        var lines = Play("key m\nwait 0.1\nkey\nenter CreditArea Key\nshow EndCamera\nenter CreditArea Player\nwait 0.1\nenter CreditArea Player");
        // After the Key enters, EndCamera is still hidden; the Player entering loses its Collider,
        // so its second entering prints Host's has-no-collider line.
        InOrder(lines, "EndCamera: hidden, position (0, 0, 0), angles (0, 0, 0)", "Wwise: switch CreditMusic set on BGM", "EndCamera shown",
            "ItemUI hidden", "Player's Collider removed", "Player has no collider");
        Assert.False(Engine.FindAny("OVRCameraRig").activeSelf);
    }

    [Fact]
    public void QuitEndsTheStart()
    {
        // Quit sets the quit flag, so Run stops before reading show Quit and quit is the last
        // line.
        var lines = Play("click Quit\nshow Quit");
        Assert.Equal("quit", lines[^1]);
    }

    [Fact]
    public void ItemUiAndItsItemSurviveTheRestart()
    {
        var lines = Play(Restart + "wait 0.1");
        InOrder(lines, "ItemImage shows phone", "scene StartGame loaded", "ItemUI removed");
        Assert.Equal("phone", Sprite("ItemImage"));
        Assert.Single(UnityEngine.Object.FindObjectsOfType<KeepObject>());
    }
}
