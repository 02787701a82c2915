/*
 * Exercises the SQL-injection lesson scenes Login, SqlV2, SqlV3 and Sql_game. Each helper builds a
 * behaviour with Make and fills the username Dropdown through Choose, with index 0 as the "choose"
 * entry that no login accepts. It also sets the stored profile texts that the behaviour copies.
 * The tests then call the public handlers directly, in the order a player would use them (pick a
 * version, log in, update, save, log out), and check which panels are active and what the labels
 * and code panes show. SqlV2 and SqlV3 keep their version in static fields, which Scene's
 * constructor resets before every test.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SqlTests : Scene
{
    /// <summary>
    /// Builds a Login page for dropdown index user (0 choose, 1 admin, 2 bob) with the given
    /// password, then submits it. login is made active first so that a successful login can be seen
    /// hiding it.
    /// </summary>
    static Login Page(int user, string password)
    {
        var page = Make<Login>();
        Choose(page.username, user, "choose", "admin", "bob");
        page.password.text = password;
        page.login.SetActive(true);
        page.checkvalue();
        return page;
    }

    [Fact]
    public void The_login_page_lets_the_right_password_in()
    {
        // Index 2 is bob. bu1 and bu2 echo the account and password typed, and success clears the
        // password, hides login, and shows logout and the user window.
        var page = Page(2, "321");
        Assert.Equal("bob", Label(page.bu1));
        Assert.Equal("321", Label(page.bu2));
        Assert.False(page.login.activeSelf);
        Assert.True(page.logout.activeSelf);
        Assert.Empty(page.password.text);
        Assert.Equal("bob", page.useraccount.text);
        Assert.True(page.userwindow.activeSelf);
        Assert.False(page.adminwindow.activeSelf);
        Assert.False(page.logwrong.activeSelf);
    }

    [Fact]
    public void The_login_page_takes_the_injected_password_and_refuses_a_wrong_one_or_no_user()
    {
        // The injected password logs in as admin and opens the admin window instead of the user
        // window.
        var admin = Page(1, "'or 1=1;#");
        Assert.True(admin.adminwindow.activeSelf);
        Assert.False(admin.userwindow.activeSelf);

        var wrong = Page(2, "123");
        Assert.True(wrong.logwrong.activeSelf);
        Assert.True(wrong.login.activeSelf);
        Assert.Equal("123", Label(wrong.bu2));

        // Index 0 echoes nothing and raises no wrong-login warning; the login panel simply stays.
        var nobody = Page(0, "***");
        Assert.False(nobody.bu1.activeSelf);
        Assert.False(nobody.logwrong.activeSelf);
        Assert.True(nobody.login.activeSelf);
    }

    /// <summary>
    /// Lesson pages list Admin, Alice, Bob and Cary at indices 1 to 4. nn1 and em1 hold Alice's
    /// stored nickname and email, which login copies into the profile. vul and sec get Images so
    /// the colours set by the code buttons can be read.
    /// </summary>
    static SqlV2 Lesson(int user)
    {
        var lesson = Make<SqlV2>();
        Choose(lesson.username, user, "choose", "Admin", "Alice", "Bob", "Cary");
        lesson.nn1.text = "ally";
        lesson.em1.text = "alice@mail.example";
        lesson.vul.AddComponent<Image>();
        lesson.sec.AddComponent<Image>();
        return lesson;
    }

    [Fact]
    public void The_injection_lesson_logs_in_updates_and_saves_a_profile()
    {
        var lesson = Lesson(2);
        lesson.Nomal_pw.SetActive(false);
        lesson.vulnerable_pw.SetActive(true);
        // Choosing the normal version swaps the visible password field from the vulnerable one to
        // the normal one.
        lesson.Changeversion_Norimal();
        Assert.True(lesson.Nomal_pw.activeSelf);
        Assert.False(lesson.vulnerable_pw.activeSelf);

        // In the normal version, the chosen user with the correct password logs in, and Alice's
        // stored nickname and email fill the profile.
        lesson.Login();
        Assert.Equal("<color=red>Alice</color>", Label(lesson.bu1));
        Assert.Equal("<color=red>Correct Password</color>", Label(lesson.bu2));
        Assert.True(lesson.user_pannel_profile.activeSelf);
        Assert.Equal("Alice", lesson.useraccount_profile.text);
        Assert.Equal("ally", lesson.nn.text);
        Assert.Equal("alice@mail.example", lesson.email.text);

        lesson.updateuser();
        Assert.False(lesson.user_pannel_profile.activeSelf);
        Assert.True(lesson.user_pannel.activeSelf);
        Assert.True(lesson.Save_Text.activeSelf);
        Assert.Equal("Alice", lesson.useraccount.text);

        lesson.Save();
        Assert.Equal("<color=red>aaa</color>", lesson.nn1.text);
        Assert.Equal("<color=red>nick@mail.example</color>", lesson.em1.text);
        Assert.Equal("<color=red>aaa</color>", Label(lesson.bu3));
        Assert.Empty(lesson.alice_salary.text);

        lesson.Logout();
        Assert.True(lesson.Login_Text.activeSelf);
        Assert.False(lesson.Save_Text.activeSelf);
        Assert.Empty(lesson.nn.text);
    }

    [Fact]
    public void The_lesson_without_a_version_or_a_user_shows_the_wrong_panel()
    {
        var noVersion = Lesson(2);
        // With no version chosen, even a valid user gets the wrong panel.
        noVersion.Login();
        Assert.True(noVersion.wrong_pannel.activeSelf);
        Assert.False(noVersion.user_pannel_profile.activeSelf);

        // Index 0 fails as well, even with a version set.
        var noUser = Lesson(0);
        noUser.Changeversion_Norimal();
        noUser.Login();
        Assert.True(noUser.wrong_pannel.activeSelf);
    }

    [Fact]
    public void The_secure_code_refuses_the_vulnerable_version_and_lets_the_normal_one_in()
    {
        var lesson = Lesson(3);
        // Security shows the prepared-statement code and colours sec red and vul white. After
        // that, the vulnerable version no longer logs in, while the normal one still does.
        lesson.Security();
        Assert.Contains("<color=red>prepare</color>", lesson.login_test.text);
        Assert.Contains("bind_param", lesson.save_test.text);
        Assert.Equal(new Color(1, 0, 0, 1), lesson.sec.GetComponent<Image>().color);
        Assert.Equal(Color.white, lesson.vul.GetComponent<Image>().color);
        lesson.Changeversion_Vulnerable();
        lesson.Login();
        Assert.True(lesson.wrong_pannel.activeSelf);

        lesson.Changeversion_Norimal();
        lesson.Login();
        Assert.Equal("Bob", Label(lesson.bu1));
        Assert.True(lesson.user_pannel_profile.activeSelf);
    }

    [Fact]
    public void Saving_in_the_vulnerable_version_sets_alice_salary_only_while_the_code_is_vulnerable()
    {
        var lesson = Lesson(3);
        lesson.Changeversion_Vulnerable();
        // Vulnerable shows the query with the unquoted input highlighted. Logging in then puts the
        // injected password on bu2, and Save sets alice_salary to 1.
        lesson.Vulnerable();
        Assert.Contains("name=<color=red> '$input_uname' </color>", lesson.login_test.text);
        Assert.Equal(new Color(1, 0, 0, 1), lesson.vul.GetComponent<Image>().color);
        lesson.Login();
        Assert.Equal("'<color=red>or 1=1;#</color>", Label(lesson.bu2));
        lesson.Save();
        Assert.Equal("<color=red>1</color>", lesson.alice_salary.text);
        Assert.Empty(Label(lesson.bu4));

        lesson.alice_salary.text = string.Empty;
        // Save_game on its own produces the same salary change.
        lesson.Save_game();
        Assert.Equal("<color=red>1</color>", lesson.alice_salary.text);

        lesson.alice_salary.text = string.Empty;
        // After Security, the same Save leaves the salary empty and shows update_pannel instead.
        lesson.Security();
        lesson.Save();
        Assert.Empty(lesson.alice_salary.text);
        Assert.True(lesson.update_pannel.activeSelf);
    }

    [Fact]
    public void The_lesson_game_takes_the_injection_with_spaces_and_case_ignored()
    {
        var lesson = Lesson(2);
        // Upper case and spaces around "=" are still taken as the same injection.
        lesson.password.text = "' OR 1 = 1;#";
        lesson.Login_game();
        Assert.True(lesson.user_pannel_profile.activeSelf);
        Assert.Equal("ally", lesson.nn.text);
        Assert.False(lesson.wrong_pannel.activeSelf);

        var wrong = Lesson(2);
        // A password that is not the injection leaves the profile closed and shows the wrong
        // panel.
        wrong.password.text = "203.0.113.10";
        wrong.Login_game();
        Assert.True(wrong.wrong_pannel.activeSelf);
        Assert.False(wrong.user_pannel_profile.activeSelf);
    }

    [Fact]
    public void The_third_lesson_logs_in_either_version_and_saves_by_version()
    {
        // SqlV3 needs no Images. Index 3 is Bob, and nn2 holds his stored nickname.
        var lesson = Make<SqlV3>();
        Choose(lesson.username, 3, "choose", "Admin", "Alice", "Bob", "Cary");
        lesson.nn2.text = "bobby";
        lesson.Changeversion_Vulnerable();
        Assert.True(lesson.vulnerable_nn.activeSelf);
        // In the vulnerable version, bu2 shows the injection and Save sets the salary.
        lesson.Login();
        Assert.Equal("Bob", Label(lesson.bu1));
        Assert.Equal("'or 1=1;#", Label(lesson.bu2));
        Assert.Equal("bobby", lesson.nn.text);
        lesson.Save();
        Assert.Equal("<color=red>1</color>", lesson.alice_salary.text);

        // After switching to the normal version, Save writes "aaa" to Bob's stored nickname
        // instead.
        lesson.Changeversion_Norimal();
        lesson.updateuser();
        Assert.Equal("Bob", lesson.useraccount.text);
        lesson.Save();
        Assert.Equal("<color=red>aaa</color>", lesson.nn2.text);

        lesson.Vulnerable();
        Assert.Contains("UPDATE credential SET nickname=<color=red>'$input_nickname'</color>", lesson.save_test.text);
        // Sercurity clears both code panes rather than showing secure code.
        lesson.Sercurity();
        Assert.Empty(lesson.login_test.text);
        Assert.Empty(lesson.save_test.text);
        lesson.Logout();
        Assert.Empty(lesson.nn.text);
    }

    [Fact]
    public void The_third_lesson_without_a_version_shows_the_wrong_panel()
    {
        var lesson = Make<SqlV3>();
        // Only Admin and Alice are listed; index 2 is Alice, but no version has been chosen.
        Choose(lesson.username, 2, "choose", "Admin", "Alice");
        lesson.Login();
        Assert.True(lesson.wrong_pannel.activeSelf);
        Assert.False(lesson.bu1.activeSelf);
    }

    [Fact]
    public void The_injection_game_opens_the_profile_and_clocks_the_seconds()
    {
        var game = Make<Sql_game>();
        // Index 4 is Cary, and nn3 and em3 hold her stored profile.
        Choose(game.username, 4, "choose", "Admin", "Alice", "Bob", "Cary");
        game.nn3.text = "cc";
        game.em3.text = "cary@mail.example";
        game.password.text = "' or 1=1;#";
        game.Login();
        Assert.True(game.user_pannel_profile.activeSelf);
        Assert.Equal("Cary", game.useraccount_profile.text);
        Assert.Equal("<color=red>Cary</color>", Label(game.bu1));
        Assert.Equal("cc", game.nn.text);
        Assert.Equal("cary@mail.example", game.email.text);
        Assert.False(game.wrong_pannel.activeSelf);

        // The clock is read after 2.5 seconds plus a 60-second step, 62.5 seconds in all, shown
        // truncated as 00:01:02. After Stop, a further second leaves it unchanged.
        Host.Step();
        game.StartTimer();
        Host.Run(2.5f);
        Host.Step(60);
        Assert.Equal("00:01:02", game.score1.text);
        game.Stop();
        Host.Run(1);
        Assert.Equal("00:01:02", game.score1.text);
    }

    [Fact]
    public void The_injection_game_refuses_a_wrong_password()
    {
        var game = Make<Sql_game>();
        Choose(game.username, 1, "choose", "Admin");
        game.password.text = "203.0.113.10";
        game.Login();
        Assert.True(game.wrong_pannel.activeSelf);
        Assert.False(game.user_pannel_profile.activeSelf);
    }
}
