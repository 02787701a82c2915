/*
 * Drives the sniffer scenes through Scene's helpers and Host. Each test builds behaviours with
 * Make, advances frames or simulated seconds, clicks buttons, and then checks the rich-text logs,
 * labels and values that the behaviours write. ClickButton is checked on its own and also as the
 * source that ViewPacket reads. Runreceiving is checked as a packet log that ticks once a second,
 * and Timer is checked together with a Sniffing_game on the same object.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class SnifferTests : Scene
{
    const string Heading = "<color=\"red\">Sniffer Reciving</color>";

    [Fact]
    public void Telnet_login_is_sniffed_character_by_character()
    {
        // Make creates User, Passwd, test and the four buttons as fresh objects, so the first Step
        // runs Start on an otherwise empty scene. With gamemodel left at 0, the user field is a
        // single space.
        var sniffer = Make<ClickButton>();
        Host.Step();
        Assert.EndsWith(Heading + "\n\n", sniffer.test.text);
        Assert.Equal(" ", sniffer.User.text);

        sniffer.User.text = "al";
        sniffer.Passwd.text = "pw1";
        Host.Click(sniffer.bu1.gameObject);
        Assert.Equal(2, Regex.Matches(sniffer.test.text, "<color=\"green\">").Count);
        // Each sniffed character becomes a hex-dump row: offset 00000, its character code (97 for
        // 'a'), 54 spaces of padding, then the large green letter. The two green matches after bu1
        // are the two letters of "al".
        Assert.Contains("00000   97" + new string(' ', 54) + "<size=40><color=\"green\">a</color>", sniffer.test.text);
        Assert.EndsWith("..Password: \n\n\n\n", sniffer.test.text);
        Assert.Equal("<color=\"red\">al</color>", sniffer.User1.text);

        Host.Click(sniffer.bu2.gameObject);
        // bu2 adds the three password letters, so the green rows go from 2 to 5.
        Assert.Equal(5, Regex.Matches(sniffer.test.text, "<color=\"green\">").Count);
        Assert.Contains("<color=\"green\">1</color>", sniffer.test.text);
        Assert.Contains("Welcome to", sniffer.test.text);
        Assert.Equal("<color=\"red\">pw1</color>", sniffer.Passwd1.text);
        Assert.Empty(sniffer.User.text);
        Assert.Empty(sniffer.Passwd.text);
        // The expected value is 1 − (0.09 + 0.03 × 5) = 0.76, where five is the number of letters
        // sniffed from "al" and "pw1".
        Assert.Equal(1 - (0.09f + 0.03f * 5), sniffer.value, 5);

        Host.Click(sniffer.bu3.gameObject);
        Assert.StartsWith("The command", sniffer.test.text);
        Assert.EndsWith("user login: \n\n", sniffer.test.text);
        // bu3 shows the command text ending at the login prompt. bu4 then clears every packet row
        // and leaves only the heading.
        Host.Click(sniffer.bu4.gameObject);
        Assert.DoesNotContain("Packet", sniffer.test.text);
        Assert.EndsWith(Heading + "\n\n", sniffer.test.text);
    }

    [Fact]
    public void Any_other_game_model_fills_the_login_and_long_credentials_floor_the_value_at_zero()
    {
        var sniffer = Make<ClickButton>();
        sniffer.gamemodel = 1;
        Host.Step();
        Assert.Equal("user", sniffer.User.text);
        Assert.Equal("*********", sniffer.Passwd.text);

        // Forty letters would give 1 − (0.09 + 0.03 × 40) = −0.29, which the test expects to be
        // held at 0.
        sniffer.User.text = new string('u', 20);
        sniffer.Passwd.text = new string('p', 20);
        Host.Click(sniffer.bu1.gameObject);
        Host.Click(sniffer.bu2.gameObject);
        Assert.Equal(0, sniffer.value);
    }

    [Fact]
    public void The_packet_view_scrolls_down_to_where_the_login_ends()
    {
        var sniffer = Make<ClickButton>();
        var view = Make<ViewPacket>();
        // ViewPacket reads its credentials from this ClickButton, so it is wired in before the
        // first Step.
        view.getbutton = sniffer;
        Host.Step();
        sniffer.User.text = "alice";
        sniffer.Passwd.text = "s3cret";
        Host.Click(sniffer.bu1.gameObject);
        Host.Click(sniffer.bu2.gameObject);

        Host.Click(view.bu1.gameObject);
        // The view starts at 0.99, has lost 0.02 by the 1.1-second mark, and settles near 0.57
        // where the login rows end.
        Assert.Equal(0.99f, view.scb1.value, 5);
        Host.Run(1.1f);
        Assert.Equal(0.97f, view.scb1.value, 5);
        Host.Run(30);
        Assert.InRange(view.scb1.value, 0.565f, 0.58f);

        view.user.text = "alice";
        view.pawd.text = "s3cret";
        // Typing the sniffed user and password and pressing bu2 puts the scroll back at the top
        // and clears both fields.
        Host.Click(view.bu2.gameObject);
        Assert.Equal(1, view.scb1.value);
        Assert.Empty(view.user.text);
        Assert.Empty(view.pawd.text);
    }

    const string Computer = "<color=\"red\">Sniffer Computer</color>";
    const string First = "\nPacket number 1:\n\tFrom: 192.168.180.155";

    [Fact]
    public void The_sniffer_log_adds_a_packet_a_second_and_its_button_restarts_it()
    {
        var log = Make<Runreceiving>();
        Host.Step();
        Assert.Equal(First, log.test1.text);
        Host.Run(1.5f);
        // 1.5 seconds after the first packet, exactly one more packet has been added.
        Assert.EndsWith("\nPacket number 2:\n\tFrom: 192.168.180.155", log.test1.text);

        // Restarting puts the red heading in front and counts from packet 1 again. One second
        // later there are two packets and no third.
        Host.Click(log.on_click.gameObject);
        Assert.Equal(Computer + First, log.test1.text);
        Host.Run(1);
        Assert.EndsWith("Packet number 2:\n\tFrom: 192.168.180.155", log.test1.text);
        Assert.DoesNotContain("Packet number 3", log.test1.text);
    }

    [Fact]
    public void The_sniffer_log_starts_again_after_the_tenth_packet()
    {
        var log = Make<Runreceiving>();
        Host.Step();
        Host.Run(9.5f);
        // After packet 10, the next tick restarts the log instead of adding packet 11.
        Assert.EndsWith("Packet number 10:\n\tFrom: 192.168.180.155", log.test1.text);
        Host.Run(1);
        Assert.Equal(Computer + First, log.test1.text);
    }

    [Fact]
    public void The_sniffing_game_clock_counts_and_stop_keeps_the_time_and_the_wrong_commands()
    {
        var timer = Make<Timer>();
        // Timer and Sniffing_game share this object, and Stop copies the game's two wrong-command
        // counts into the labels.
        timer.gameObject.name = "ScriptHolder";
        var game = timer.gameObject.AddComponent<Sniffing_game>();
        game.wrong_commond1 = 2;
        game.wrong_commond2 = 3;
        Host.Step();

        timer.StartTimer();
        Host.Run(62);
        // 62 seconds are shown as minutes and seconds, 01:02, and Stop copies that into
        // total_time.
        Assert.Equal("01:02", timer.timer.text);
        timer.Stop();
        Assert.Equal("01:02", timer.total_time.text);
        Assert.Equal("2", timer.commond_times1.text);
        Assert.Equal("3", timer.commond_times2.text);
        // Stop sets the running clock back to 00:00, and it stays there while time passes.
        Assert.Equal("00:00", timer.timer.text);
        Host.Run(2);
        Assert.Equal("00:00", timer.timer.text);
    }

    [Fact]
    public void The_command_clock_grows_by_half_the_frame_time_until_past_fifty()
    {
        var commands = Make<Commands>();
        // The clock starts 0.005 short of fifty. The expected 50.005 is a single added step of
        // 0.01, so growth stops after the first step that passes fifty and "50" is printed once.
        // Console output is captured so that the print can be checked.
        commands.timer = 49.995f;
        var saved = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        Host.Run(0.1f);
        Console.SetOut(saved);
        Assert.Equal(50.005f, commands.timer, 4);
        Assert.Equal("50" + Environment.NewLine, printed.ToString());
    }

    [Fact]
    public void Clicking_a_screen_opens_the_command_panels()
    {
        var kb = Make<ClickKB>();
        // Both panels start shown, so the test can see the first Step hide them.
        kb.Input_command.SetActive(true);
        kb.Attacker_command.SetActive(true);
        // The screens sit at x = 100 and x = 300. A press over screen3 opens only its panel, and a
        // press 0.4 units off screen still opens Input_command.
        new GameObject("screen").transform.position = new Vector3(100, 100, 5);
        new GameObject("screen3").transform.position = new Vector3(300, 100, 5);
        Host.Step();
        Assert.False(kb.Input_command.activeSelf);
        Assert.False(kb.Attacker_command.activeSelf);

        Host.MouseDown(new Vector3(300, 100, 0));
        Host.Step();
        Assert.True(kb.Attacker_command.activeSelf);
        Assert.False(kb.Input_command.activeSelf);

        Host.MouseDown(new Vector3(100.4f, 99.6f, 0));
        Host.Step();
        Assert.True(kb.Input_command.activeSelf);
    }
}
