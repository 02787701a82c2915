/*
 * Checks the website quiz through its dropdowns. Quiz picks the right answer in each dropdown, and
 * the tests then read back the chosen site's address and port, the correct or wrong panel, the
 * task timer and the reset of the dropdowns. One test spoils one answer at a time and expects the
 * wrong panel each time.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class QuizTests : Scene
{
    /// <summary>The second site, 107.180.56.151 on port 80, answered right everywhere.</summary>
    static Decide Quiz()
    {
        var quiz = Make<Decide>();
        Choose(quiz.website, 2, "choose a site", "bank", "shop", "university", "news");
        Choose(quiz.d_ip, 1, "choose", "107.180.56.151");
        Choose(quiz.d_port, 1, "choose", "80");
        Choose(quiz.a1, 1, "choose", "107.180.56.151");
        Choose(quiz.a2, 5, "0", "1", "2", "3", "4", "5");
        Choose(quiz.p1, 1, "choose", "80");
        Choose(quiz.p2, 4, "0", "1", "2", "3", "4");
        return quiz;
    }

    [Fact]
    public void The_quiz_shows_the_site_checks_the_answers_and_times_each_task()
    {
        var quiz = Quiz();
        // The expected total "2:0" is the sum of the four times: 80 s + 40 s + 0 + 0 = 120 s, or
        // two minutes.
        quiz.s1.text = "01:20";
        quiz.s3.text = quiz.s4.text = "00:00";
        Host.Step();
        quiz.execute();
        Assert.Equal("107.180.56.151", quiz.destination_ip.text);
        Assert.Equal("80", quiz.destination_port.text);
        Assert.Equal("107.180.56.151", quiz.d2.text);
        Assert.Equal("80", quiz.dp2.text);
        quiz.next_correct();
        Assert.True(quiz.data_pannel.activeSelf);

        quiz.StartTimer();
        // Forty seconds of frames read "00:40". After decide_correct the timer must stay there
        // through two more seconds, and Stop must set it back to "00:00".
        Host.Run(40);
        Assert.Equal("00:40", quiz.timer.text);
        quiz.decide_correct();
        Assert.True(quiz.correct.activeSelf);
        Assert.False(quiz.wrong.activeSelf);
        Assert.Equal("00:40", quiz.s2.text);
        Assert.Equal("2:0", quiz.total.text);
        Host.Run(2);
        Assert.Equal("00:40", quiz.timer.text);
        quiz.Stop();
        Assert.Equal("00:00", quiz.timer.text);

        quiz.resetdropdown();
        Assert.All(new[] { quiz.a1, quiz.a2, quiz.p1, quiz.p2, quiz.d_ip, quiz.d_port }, d => Assert.Equal(0, d.value));
        // resetdropdown must put the six answer dropdowns back at 0 and leave the site choice at
        // 2.
        Assert.Equal(2, quiz.website.value);
    }

    [Fact]
    public void A_wrong_address_port_or_index_shows_the_wrong_panel()
    {
        // Each spoil changes one answer: the address, the port, index 4 in place of 5, or index 3
        // in place of 4.
        foreach (var spoil in new System.Action<Decide>[] { q => q.a1.value = 0, q => q.p1.value = 0, q => q.a2.value = 4, q => q.p2.value = 3 })
        {
            var quiz = Quiz();
            spoil(quiz);
            quiz.decide_correct();
            Assert.True(quiz.wrong.activeSelf);
            Assert.False(quiz.correct.activeSelf);
        }
    }

    [Fact]
    public void A_wrong_destination_port_keeps_the_data_panel_shut()
    {
        var quiz = Quiz();
        // Index 1 now holds "443", so the chosen destination port is no longer 80.
        Choose(quiz.d_port, 1, "choose", "443");
        quiz.next_correct();
        Assert.True(quiz.wrong.activeSelf);
        Assert.False(quiz.data_pannel.activeSelf);
    }
}
