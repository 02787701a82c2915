/*
 * Drives the attack lessons' scripts through Host and asserts on what they show: the SYN attack
 * panels opened by clicking the attacker and the sender, a button that puts a scrollbar back at
 * the top, the hijack packet's animations and panels after one or two presses, the ping window's
 * timed-out lines and statistics, and the spoofed ping's packet list and replies. Each test builds
 * its objects, advances frames with Host.Step or Host.Run, presses buttons with Host.Click, and
 * then checks text, activity and animator state.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AttackTests : Scene
{
    [Fact]
    public void The_SYN_attack_scene_opens_its_panels()
    {
        var syn = Make<SYNattack>();
        syn.Input_command.SetActive(true);
        syn.Attacker_command.SetActive(true);
        syn.temp.SetActive(true);
        // Both objects sit at z = 5 so that the +z ray from a click at the same x and y passes
        // through their unit boxes. A click at (100, 100) therefore hits the attacker, and one at
        // (300, 100) hits the sender.
        new GameObject("attacker").transform.position = new Vector3(100, 100, 5);
        new GameObject("sender").transform.position = new Vector3(300, 100, 5);
        // This first Step runs Awake and Start, and by then both command panels are expected to be
        // shut.
        Host.Step();
        Assert.False(syn.Input_command.activeSelf);
        Assert.False(syn.Attacker_command.activeSelf);

        // MouseDown only sends OnMouseDown, and the Step after it lets the next frame run before
        // the panels are checked.
        Host.MouseDown(new Vector3(100, 100, 0));
        Host.Step();
        Assert.True(syn.Attacker_command.activeSelf);
        Assert.False(syn.temp.activeSelf);
        Assert.False(syn.Input_command.activeSelf);
        Host.MouseDown(new Vector3(300, 100, 0));
        Host.Step();
        Assert.True(syn.Input_command.activeSelf);

        // Called on an open panel, SetactiveObject is expected to close it.
        syn.SetactiveObject(syn.Input_command);
        Assert.False(syn.Input_command.activeSelf);
    }

    [Fact]
    public void A_button_puts_the_scrollbar_back_at_the_top()
    {
        var top = Make<Scrollbarvalue>();
        var button = new GameObject("top").AddComponent<Button>();
        button.onClick.AddListener(top.Onclick);
        top.scb1.value = 0.3f;
        // Click returns true because the button has no ICanvasRaycastFilter, and it then invokes
        // onClick, which runs Onclick.
        Assert.True(Host.Click(button.gameObject));
        Assert.Equal(1, top.scb1.value);
    }

    /// <summary>
    /// Builds the children that the hijack test later finds by name under Main_panel. These are a
    /// Label with Text under each packet field, eight notes under "worry notes", an active Text1
    /// and an inactive Text2. It then opens attackerinterface, runs one frame and presses
    /// Checkinformation once.
    /// </summary>
    static SessionPacket Hijack()
    {
        var packet = Make<SessionPacket>();
        foreach (var field in new[] { "srcip", "dstip", "srcport", "dstport", "seqnum", "acknum", "window", "data" })
            Child(Child(packet.Main_panel, field), "Label").AddComponent<Text>();
        var notes = Child(packet.Main_panel, "worry notes");
        foreach (var note in new[] { "Text", "Text1", "Text2", "Text3", "Text4", "Text5", "Text6", "Text7" }) Child(notes, note);
        Child(packet.Main_panel, "Text1");
        Child(packet.Main_panel, "Text2").SetActive(false);
        packet.attackerinterface.SetActive(true);
        Host.Step();
        packet.Checkinformation();
        return packet;
    }

    [Fact]
    public void The_hijack_packet_plays_the_attack()
    {
        var packet = Hijack();
        var panel = packet.Main_panel.transform;
        // Skip(1) drops the transform of "worry notes" itself, which Collect adds before its
        // children.
        Assert.All(panel.Find("worry notes").GetComponentsInChildren<Transform>().Skip(1), note => Assert.False(note.gameObject.activeSelf));
        Assert.True(packet.anim1.GetCurrentAnimatorStateInfo(0).IsName("a2shijack"));
        Assert.True(packet.anim2.GetCurrentAnimatorStateInfo(0).IsName("serverreturnback"));
        Assert.False(packet.anim3.GetCurrentAnimatorStateInfo(0).IsName("serverreturnback"));
        Assert.False(packet.attackerinterface.activeSelf);
        Assert.False(panel.Find("Text1").gameObject.activeSelf);
        Assert.True(panel.Find("Text2").gameObject.activeSelf);
        Assert.False(packet.signal.activeSelf);
    }

    [Fact]
    public void The_second_hijack_press_restarts_the_signals_and_plays_the_reply()
    {
        var packet = Hijack();
        // A second press is expected to turn both signals back on and to bring anim3 to
        // "serverreturnback", which the first press did not do.
        packet.Checkinformation();
        Assert.True(packet.signal.activeSelf);
        Assert.True(packet.s2csignal.activeSelf);
        Assert.True(packet.anim3.GetCurrentAnimatorStateInfo(0).IsName("serverreturnback"));
    }

    /// <summary>
    /// These are the ping window's text pieces, and each test appends the sent count and the rest
    /// of the statistics line itself.
    /// </summary>
    const string Pinging = "\nPinging 198.168.180.2 with 32 bytes of data:\n";
    const string TimedOut = "Request timed out.\n";
    const string Statistics = "\nPing statistics for 198.168.180.2:\n\tPackets: Sent = ";

    [Fact]
    public void A_ping_times_out_every_two_seconds_until_its_statistics()
    {
        var ping = Make<ShowPing>();
        Host.Step();
        Host.Click(ping.bu1.gameObject);
        Assert.Equal(Pinging, ping.victim_sending_window.text);
        // Run(5) is 250 frames of 0.02 s, which leaves room for timed-out lines at 2 s and 4 s.
        // The statistics therefore report Sent = 2, and the second Run(5) after bu2 must add none.
        Host.Run(5);
        Host.Click(ping.bu2.gameObject);
        Host.Run(5);
        // The double space in "Lost =  2" belongs to the expected text.
        Assert.Equal(Pinging + TimedOut + TimedOut + Statistics + "2, Received = 0, Lost =  2(100% loss)\n", ping.victim_sending_window.text);
        Host.Click(ping.bu3.gameObject);
        Assert.Empty(ping.victim_sending_window.text);
    }

    [Fact]
    public void The_ping_count_starts_afresh_after_the_statistics()
    {
        var ping = Make<ShowPing>();
        Host.Step();
        Host.Click(ping.bu2.gameObject);
        // With no ping started, the statistics report 0 sent and still "100% loss".
        Assert.Equal(Statistics + "0, Received = 0, Lost =  0(100% loss)\n", ping.victim_sending_window.text);
        Host.Click(ping.bu1.gameObject);
        Host.Click(ping.bu1.gameObject);
        Host.Run(5);
        Host.Click(ping.bu2.gameObject);
        Host.Run(3);
        // After the statistics, a fresh start runs for 3 s, which leaves room for one timed-out
        // line at 2 s. The count must read 1 and not carry over from the earlier run.
        Host.Click(ping.bu1.gameObject);
        Host.Run(3);
        Host.Click(ping.bu2.gameObject);
        Assert.EndsWith(Pinging + TimedOut + Statistics + "1, Received = 0, Lost =  1(100% loss)\n", ping.victim_sending_window.text);
    }

    [Fact]
    public void A_spoofed_ping_sends_packets_and_gets_replies()
    {
        var spoof = Make<ShowSpoof>();
        Host.Step();
        Host.Click(spoof.bu1.gameObject);
        Assert.Empty(spoof.attacker_sending_window.text);
        Assert.Equal(Pinging, spoof.victim_sending_window.text);
        Host.Run(5);
        // Block holds the address and protocol lines that follow each packet number in the
        // attacker window.
        const string Block = "\n\tFrom:\t192.168.180.128\n\tTo:\t192.168.180.2\nProtocol: ICMP\n\n";
        // In 5 s, two packets and two replies appear, at the same two-second pace as the plain
        // ping.
        Assert.Equal("Packet number  1" + Block + "Packet number  2" + Block, spoof.attacker_sending_window.text);
        Assert.EndsWith("64 bytes from 192.168.180.2: imcp_seq = 1 ttl=64  time = 0. xxx ms\n64 bytes from 192.168.180.2: imcp_seq = 2 ttl=64  time = 0. xxx ms\n", spoof.victim_sending_window.text);

        Host.Click(spoof.bu2.gameObject);
        Host.Run(5);
        Assert.EndsWith(Statistics + "2, Received = 0, Lost =  2(100% loss)\n", spoof.victim_sending_window.text);
        // After bu2, no third packet may be added during the next 5 s.
        Assert.DoesNotContain("Packet number  3", spoof.attacker_sending_window.text);
        Host.Click(spoof.bu3.gameObject);
        // Here bu3 leaves one newline in the attacker window rather than emptying it.
        Assert.Equal("\n", spoof.attacker_sending_window.text);

        Host.Click(spoof.bu2.gameObject);
        Assert.EndsWith(Statistics + "0, Received = 0, Lost =  0(100% loss)\n", spoof.victim_sending_window.text);
        Host.Click(spoof.bu1.gameObject);
        Host.Run(3);
        // The restarted numbering begins at 1 again, after the newline that bu3 left.
        Assert.Equal("\nPacket number  1" + Block, spoof.attacker_sending_window.text);
        Host.Click(spoof.bu1.gameObject);
        Host.Click(spoof.bu2.gameObject);
        // Pressing bu2 straight after bu1 stops the sending before any packet, so the window must
        // not change over the next 5 s.
        var sent = spoof.attacker_sending_window.text;
        Host.Run(5);
        Assert.Equal(sent, spoof.attacker_sending_window.text);
    }
}
