/*
 * Tests the guided-tour behaviours: the typing tutor Dialog, path following with EdiorPathScript
 * and MoveOn, floor and model transparency, animator and panel toggles, mouse-driven tilting and
 * triggers, and the sound stops along the tour. Each test builds its objects in code and drives
 * them through Host with frames, simulated seconds, key and mouse events, or trigger entries. It
 * then reads back positions, rotations, materials, texts and active flags. Where a behaviour uses
 * a component on one of its GameObject fields, such as a MeshRenderer or an Animator, the test
 * adds that component itself.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;
using Xunit;

public class TourTests : Scene
{
    [Fact]
    public void The_tutor_types_each_sentence_and_the_packets_text()
    {
        var dialog = Make<Dialog>();
        dialog.sentences = new[] { "Hi", "Yo" };
        Host.Step();
        // The first Step types one letter, and a second later the whole two-letter sentence is
        // shown.
        Assert.Equal("H", dialog.textDisplay.text);
        Host.Run(1);
        Assert.Equal("Hi", dialog.textDisplay.text);

        dialog.NextSentence();
        Assert.Equal("Y", dialog.textDisplay.text);
        Host.Run(1);
        Assert.Equal("Yo", dialog.textDisplay.text);
        // Past the last sentence, NextSentence leaves the display empty.
        dialog.NextSentence();
        Host.Run(1);
        Assert.Empty(dialog.textDisplay.text);

        // OneSentence types a built-in explanation, and 20 seconds are enough for it to reach its
        // final words.
        dialog.OneSentence();
        Host.Run(1);
        Assert.StartsWith("You can explore", dialog.textDisplay.text);
        Host.Run(20);
        Assert.EndsWith("based on the number of data byte received.", dialog.textDisplay.text);
    }

    [Fact]
    public void A_dollar_is_a_two_second_pause_that_is_not_shown()
    {
        var dialog = Make<Dialog>();
        // The "$" is never printed: after one second only "Hi" shows, and the rest appears only
        // after two more seconds.
        dialog.sentences = new[] { "Hi$ yo" };
        Host.Step();
        Host.Run(1);
        Assert.Equal("Hi", dialog.textDisplay.text);
        Host.Run(2);
        Assert.Equal("Hi yo", dialog.textDisplay.text);
    }

    [Fact]
    public void Past_280_letters_the_text_loses_140_characters_at_a_space_then_every_140()
    {
        var dialog = Make<Dialog>();
        // The sentence is 438 characters long. The display drops 140 characters at a time once
        // past 280, twice here, which leaves the last 158 characters, exactly
        // sentence.Substring(280).
        var sentence = new string('a', 285) + " " + new string('b', 150) + " c";
        dialog.sentences = new[] { sentence };
        Host.Step();
        Host.Run(20);
        Assert.Equal(sentence.Substring(280), dialog.textDisplay.text);
    }

    static (EdiorPathScript, MoveOn) Path()
    {
        var path = new GameObject("path").AddComponent<EdiorPathScript>();
        Child(path.gameObject, "a").transform.position = new Vector3(120, 0, 0);
        Child(path.gameObject, "b").transform.position = new Vector3(120, 0, -120);
        var mover = new GameObject("mover").AddComponent<MoveOn>();
        mover.PathToFollw = path;
        return (path, mover);
    }

    [Fact]
    public void A_model_follows_the_drawn_path_facing_the_next_point()
    {
        var (path, mover) = Path();
        Host.Step();
        Assert.Equal(new[] { "a", "b" }, path.path_objs.Select(t => t.name));
        // One step moves 30 units toward a and turns the model a quarter turn about y (y = w =
        // 0.7071) so that it faces +x.
        Assert.Equal(30, mover.transform.position.x, 3);
        Assert.Equal(0.7071f, mover.transform.rotation.y, 3);
        Assert.Equal(0.7071f, mover.transform.rotation.w, 3);

        // Four steps of 30 cover the 120 units to a, so the waypoint index moves on to b. The next
        // step goes 30 along −z and makes a half turn (|y| = 1).
        Host.Run(0.08f);
        Assert.Equal(1, mover.CurrentWayPointID);
        Host.Step();
        Assert.Equal(-30, mover.transform.position.z, 3);
        Assert.Equal(1, System.Math.Abs(mover.transform.rotation.y), 3);
    }

    [Fact]
    public void After_the_last_point_the_model_jumps_back_and_goes_round_again()
    {
        var (_, mover) = Path();
        // Past b, the mover is put back at the origin with index 0, and the next step heads for a
        // again.
        Host.Run(0.2f);
        Assert.Equal(Vector3.zero, mover.transform.position);
        Assert.Equal(0, mover.CurrentWayPointID);
        Host.Step();
        Assert.Equal(30, mover.transform.position.x, 3);
    }

    [Fact]
    public void Keys_9_and_0_fade_and_restore_the_floors()
    {
        var floors = Make<FloorTransparencyController>();
        // One floor has both materials: key 9 gives its renderer the transparent material and key
        // 0 gives it back the opaque one.
        var combo = new MaterialCombo { opaqueMaterial = new Material(), transparentMaterial = new Material(), mr = new GameObject("floor").AddComponent<MeshRenderer>() };
        floors.materials = new[] { combo };
        Host.KeyDown(KeyCode.Alpha9);
        Host.Step();
        Assert.Same(combo.transparentMaterial, combo.mr.material);
        Host.KeyDown(KeyCode.Alpha0);
        Host.Step();
        Assert.Same(combo.opaqueMaterial, combo.mr.material);
    }

    [Fact]
    public void The_C2_server_animation_plays_forward_and_back()
    {
        var c2 = Make<MELVANOR_Animation>();
        var animator = c2.AnimationObj.AddComponent<Animator>();
        // changeReverse sets the reverse parameter to −3 and enters the C2server state, and
        // changeReverseback sets it back to 3.
        c2.changeReverse();
        Assert.Equal(-3, animator.GetFloat("reverse"));
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("C2server"));
        c2.changeReverseback();
        Assert.Equal(3, animator.GetFloat("reverse"));
    }

    [Fact]
    public void A_menu_button_flips_its_panel()
    {
        var menu = Make<MenueF>();
        var panel = new GameObject("panel");
        // Each call flips the panel's active flag, so a new active panel is first hidden and then
        // shown again.
        menu.SetactiveObject(panel);
        Assert.False(panel.activeSelf);
        menu.SetactiveObject(panel);
        Assert.True(panel.activeSelf);
    }

    [Fact]
    public void The_data_centre_models_turn_see_through()
    {
        var models = Make<ModelTransparent>();
        // Every GameObject field except floor gets a MeshRenderer, and the test expects 20 of
        // them.
        var parts = typeof(ModelTransparent).GetFields().Where(f => f.FieldType == typeof(GameObject) && f.Name != "floor").Select(f => ((GameObject)f.GetValue(models)).AddComponent<MeshRenderer>()).ToList();
        models.ChangeShader();
        Assert.Equal(20, parts.Count);
        // Each material is set up for premultiplied transparency: alpha at most 0.5,
        // One/OneMinusSrcAlpha blending, no depth writes, the alpha-premultiply keyword, and
        // render queue 3000, the transparent queue. The last check needs at least two different
        // colours among the parts.
        Assert.All(parts.Select(p => p.material), m =>
        {
            Assert.InRange(m.color.a, 0, 0.5f);
            Assert.Equal((int)BlendMode.One, m.GetInt("_SrcBlend"));
            Assert.Equal((int)BlendMode.OneMinusSrcAlpha, m.GetInt("_DstBlend"));
            Assert.Equal(0, m.GetInt("_ZWrite"));
            Assert.True(m.IsKeywordEnabled("_ALPHAPREMULTIPLY_ON"));
            Assert.Equal(3000, m.renderQueue);
        });
        Assert.True(parts.Select(p => p.material.color).Distinct().Count() > 1);
    }

    [Fact]
    public void A_window_tilts_toward_the_mouse()
    {
        var window = Make<TiltWindow>();
        // The press and release leave the mouse at (1024,768). After one step, the x rotation is a
        // tenth of the way to Euler(−3, 5, 0), and five seconds later it has reached that
        // rotation.
        Host.MouseDown(new Vector3(1024, 768, 0));
        Host.MouseUp();
        Host.Step();
        var first = window.transform.localRotation;
        Host.Run(5);
        var tilted = window.transform.localRotation;
        var expected = Quaternion.Euler(-3, 5, 0);
        Assert.Equal(Quaternion.Euler(-0.3f, 0.5f, 0).x, first.x, 4);
        Assert.Equal(expected.x, tilted.x, 4);
        Assert.Equal(expected.y, tilted.y, 4);
        Assert.Equal(expected.z, tilted.z, 4);
    }

    [Fact]
    public void An_overlay_lets_clicks_pass_through()
    {
        var overlay = new GameObject("overlay");
        var pressed = false;
        overlay.AddComponent<Button>().onClick.AddListener(() => pressed = true);
        overlay.AddComponent<TouchIgnore>();
        // With TouchIgnore on the overlay, Host.Click reports no hit and the button's listener
        // never runs.
        Assert.False(Host.Click(overlay));
        Assert.False(pressed);
    }

    /// <summary>Start hides the panel; the mouse held on another object leaves it hidden, on the target shows it.</summary>
    static void AssertHoldingTheMouseOn(GameObject target, GameObject opens)
    {
        opens.SetActive(true);
        // The other object and the target sit apart at z = 5 while presses are at depth 0. Only
        // the press over the target opens the panel, and the first Step hides it beforehand.
        new GameObject("other").transform.position = new Vector3(200, 50, 5);
        target.transform.position = new Vector3(50, 50, 5);
        Host.Step();
        Assert.False(opens.activeSelf);
        Host.MouseDown(new Vector3(200, 50, 0));
        Host.Step();
        Assert.False(opens.activeSelf);
        Host.MouseDown(new Vector3(50, 50, 0));
        Host.Step();
        Assert.True(opens.activeSelf);
    }

    [Fact]
    public void Clicking_object_602_opens_its_panel() => AssertHoldingTheMouseOn(new GameObject("obj_602"), Make<Trigger>().UITest);

    /// <summary>
    /// Unlike obj_602, this target is given the router tag.
    /// </summary>
    [Fact]
    public void Clicking_a_router_opens_the_router_panel() => AssertHoldingTheMouseOn(new GameObject("r1") { tag = "router" }, Make<Trigger_router>().UITest_router);

    [Fact]
    public void Each_stop_of_the_tour_speaks_and_shows_its_objects()
    {
        var reception = Make<play_sound_2>();
        var hall = Make<play_sound_3>();
        var centre = Make<play_sound_datacenter>();
        // hidden lists the objects a stop must hide, shown lists those it must show, and sounds
        // holds the three stops' AudioSources.
        var hidden = new[] { reception.arrow_To_reception, hall.arrow_from, hall.dis_object, hall.dis_arrow_1, hall.dis_arrow_2, hall.dis_arrow_3, hall.dis_show_obj, centre.dis_object, centre.dis_show_obj };
        var shown = new[] { reception.panel, hall.Panel, hall.show_object, hall.next_show_obj, centre.Panel, centre.show_object, centre.next_show_obj };
        var sounds = new[] { reception.sound, hall.sound, centre.sound };
        reception.panel.SetActive(true);
        // The sounds and the reception panel are started so that the first Step can be seen
        // stopping and hiding them.
        foreach (var sound in sounds) sound.Play();
        Host.Step();
        Assert.All(sounds, s => Assert.False(s.isPlaying));
        Assert.False(reception.panel.activeSelf);

        foreach (var g in hidden) g.SetActive(true);
        // Entering each stop's trigger plays its sound and hides and shows that stop's objects.
        foreach (var stop in new MonoBehaviour[] { reception, hall, centre }) Host.TriggerEnter(stop.gameObject);
        Assert.All(sounds, s => Assert.True(s.isPlaying));
        Assert.All(hidden, g => Assert.False(g.activeSelf));
        Assert.All(shown, g => Assert.True(g.activeSelf));

        // PlayVoice replays the hall's voice after it has been stopped.
        hall.sound.Stop();
        hall.PlayVoice();
        Assert.True(hall.sound.isPlaying);
    }

    [Fact]
    public void R_slides_the_scrollbar_down_a_step_a_frame_then_the_script_disables_itself()
    {
        var anim = Make<scrollBarAnim>();
        anim.valuePerFrame = 0.05f;
        Host.Step();
        // Start puts the scrollbar at the top, at 1.
        Assert.Equal(1, anim.scrollbar.value);
        Host.KeyDown(KeyCode.R);
        Host.Step();
        // After R, each step takes valuePerFrame off the value. Within another second it stops
        // between 0.7 and 0.75, and the script disables itself.
        var before = anim.scrollbar.value;
        Host.Step();
        Assert.Equal(before - 0.05f, anim.scrollbar.value, 4);
        Host.Run(1);
        Assert.InRange(anim.scrollbar.value, 0.7f, 0.75f);
        Assert.False(anim.enabled);
    }

    [Fact]
    public void Clicking_the_router_plays_its_sound_and_moves_the_arrows_on()
    {
        var router = new GameObject("Router").AddComponent<AudioSource>();
        var click = Make<sound_click>();
        // Sound_1 is emptied, so Start must fill it with the AudioSource on the object named
        // Router.
        click.Sound_1 = null;
        click.transform.position = new Vector3(400, 300, 5);
        click.dis_arrow.SetActive(true);
        click.dis_arrow_path.SetActive(true);
        Host.Step();
        Assert.Same(router, click.Sound_1);

        // Pressing over the object plays the router sound, hides the current arrow and its path,
        // and shows the next arrow.
        Host.MouseDown(new Vector3(400, 300, 0));
        Assert.True(router.isPlaying);
        Assert.False(click.dis_arrow.activeSelf);
        Assert.False(click.dis_arrow_path.activeSelf);
        Assert.True(click.show_next_arrow.activeSelf);
    }

    [Fact]
    public void The_teaching_text_is_blue_rich_text_until_a_click()
    {
        var teach = Make<teachText>();
        // Start sets a size-20 blue rich-text label, and any press turns rich text off and
        // best-fit sizing on.
        Host.Step();
        Assert.Equal("我要成为UGUI的<color=\"red\">绝世高手！</color>", teach.test1.text);
        Assert.Equal(20, teach.test1.fontSize);
        Assert.Equal(Color.blue, teach.test1.color);
        Assert.True(teach.test1.supportRichText);
        Host.MouseDown(new Vector3(10, 10, 0));
        Host.Step();
        Assert.False(teach.test1.supportRichText);
        Assert.True(teach.test1.resizeTextForBestFit);
    }
}
