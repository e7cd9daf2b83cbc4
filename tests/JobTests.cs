using UnityEngine;
using Xunit;

/// <summary>One test a job of shared/DESIGN.md, through the scripts as the example's scenes join them.</summary>
public class JobTests : Play
{
    [Fact]
    public void Menu_click_shows_the_fadeout_and_loads_the_intro_2_s_later_with_the_cursor_free()
    {
        // The cursor state is global and carries over from earlier tests, so it is locked first;
        // the check after the click then shows that the menu itself freed it.
        Cursor.lockState = CursorLockMode.Locked;
        Load("Menu");
        // Click passes "Click" to Engine.Frame as a method name to call during one frame with no
        // input held.
        Click("Click");
        Assert.NotNull(Find("fadeout"));
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        // The two waits straddle the 2 s deadline: the scene must still be Menu after 1.98 s and
        // must have changed once 0.02 s more has run. At the 0.02 s frame that the bullet test
        // implies, that is frame 99 and then frame 100.
        Wait(1.98f);
        Assert.Equal("Menu", Scene);
        Wait(0.02f);
        Assert.Equal("Intro", Scene);
    }

    [Theory]
    [InlineData("Intro", "MainAreaa")]
    [InlineData("Outro", "quit")]
    public void Slideshow_shows_one_new_slide_a_continue_and_the_seventh_fades_out_then_moves_on_3_s_later(string scene, string then)
    {
        Load(scene);
        // A set keeps only distinct texts, so a count of 6 after six clicks shows that each click
        // brought a different line.
        var lines = new HashSet<string>();
        for (int click = 1; click <= 6; click++)
        {
            Click("Continue");
            lines.Add(Text("introText"));
        }
        Assert.Equal(6, lines.Count);
        Assert.NotNull(Find("image6"));
        Assert.Null(Find("fadeout"));
        // The seventh Continue is the first to bring up the fadeout; the same one-frame split then
        // pins the move to 3 s.
        Click("Continue");
        Assert.NotNull(Find("fadeout"));
        Wait(2.98f);
        Assert.Equal(scene, Scene);
        Wait(0.02f);
        // For the Outro row nothing loads and the engine quits instead, so Quitting is mapped to
        // "quit" to let one assertion serve both rows.
        Assert.Equal(then, Engine.Quitting ? "quit" : Scene);
    }

    [Fact]
    public void Intro_dialogue_shows_each_line_with_its_face_and_the_21st_advance_loads_the_main_area()
    {
        Load("IntroText");
        Click("Advance");
        Assert.Equal("HEY YOU AWAKE?", Text("dialogue"));
        Assert.NotNull(Find("face2"));
        // Without any click, the opening line gives way to "Wake Up" after 2 s and the face
        // changes from face2 to face1.
        Wait(2f);
        Assert.Equal("Wake Up", Text("dialogue"));
        Assert.NotNull(Find("face1"));
        Assert.Null(Find("face2"));
        Click("Advance");
        Assert.StartsWith("YOU BLINK YOUR EYES OPEN", Text("dialogue"));
        Assert.NotNull(Find("face4"));
        // Counting the one at the start of this stretch, the loop makes 20 advances. The 20th
        // brings the fadeout while the scene stays put, and the 21st loads the main area.
        for (int advance = 2; advance <= 20; advance++)
            Click("Advance");
        Assert.NotNull(Find("fadeout"));
        Assert.Equal("IntroText", Scene);
        Click("Advance");
        Assert.Equal("MainAreaa", Scene);
    }

    [Fact]
    public void Outro_dialogue_runs_to_the_fadeout_with_the_button_reading_exit_then_the_game_quits()
    {
        Load("OutroText");
        Wait(1f);
        Assert.Equal("This is surprising", Text("dialogue"));
        // Once its wait is over, the first line stays for one more frame before the second
        // replaces it without input.
        Engine.Frame(Array.Empty<string>());
        Assert.Equal("You actually made it", Text("dialogue"));
        Assert.NotNull(Find("face3"));
        // The 14th advance reaches the fadeout and relabels the button; only the 15th quits.
        for (int advance = 1; advance <= 14; advance++)
            Click("Advance");
        Assert.NotNull(Find("fadeout"));
        Assert.Equal("Exit", Text("Continue button"));
        Assert.False(Engine.Quitting);
        Click("Advance");
        Assert.True(Engine.Quitting);
    }

    [Fact]
    public void Player_walks_at_6_runs_at_12_strafes_turns_and_tilts_within_45_degrees_with_the_cursor_locked()
    {
        Load("MainAreaa");
        var player = Find("Player").transform;
        // One second of walking at 6 units a second gives z = 6. Running with LeftShift for the
        // next second adds 12, so z = 18, and half a second of strafing gives x = 3.
        Wait(1f, "Vertical=1");
        Assert.Equal(6f, player.position.z, 3);
        Wait(1f, "Vertical=1", "LeftShift");
        Assert.Equal(18f, player.position.z, 3);
        Wait(0.5f, "Horizontal=1");
        Assert.Equal(3f, player.position.x, 3);
        // Mouse X=45 gives a yaw of 90, twice the input. Pitch lands on 315, which is -45, the
        // limit, rather than a value that scales with Mouse Y=30.
        Engine.Frame(new[] { "Mouse X=45", "Mouse Y=30" });
        Assert.Equal(90f, player.eulerAngles.y, 3);
        Assert.Equal(315f, Find("Camera").transform.localRotation.eulerAngles.x, 3);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.False(Cursor.visible);
    }

    [Fact]
    public void Stepping_on_the_pad_moves_and_turns_the_player_to_the_target()
    {
        Load("MainAreaa");
        // Backing up for 0.34 s is enough to step onto the pad. The pad sets x and z to 20 and
        // turns the player to face 270.
        Wait(0.34f, "Vertical=-1");
        var player = Find("Player").transform;
        Assert.Equal(20f, player.position.x, 3);
        Assert.Equal(20f, player.position.z, 3);
        Assert.Equal(270f, player.eulerAngles.y, 3);
    }

    [Theory]
    [InlineData("AlisRoom", "SampleScene")]
    [InlineData("SampleScene", "MainAreaa")]
    [InlineData("JiansRoom", "MainAreaa")]
    public void Collector_picks_up_the_item_ahead_and_changes_scene(string room, string next)
    {
        Load(room);
        Press("F");
        // The three lines must appear together and in this order: the pickup, its sound, then the
        // item's removal.
        Assert.Contains("Item collected: Item\nSound: Collect\nDestroyed: Item\n", Printed);
        Assert.Equal(next, Scene);
    }

    [Fact]
    public void Second_item_collected_in_the_main_area_loads_the_outro()
    {
        Load("MainAreaa");
        Press("F");
        // The first item is gone but the scene has not changed; only the collected count reaching
        // 2 loads the Outro.
        Assert.Null(Find("Item1"));
        Assert.Equal("MainAreaa", Scene);
        Press("F");
        Assert.Contains("Total items collected: 2", Printed);
        Assert.Equal("Outro", Scene);
    }

    [Fact]
    public void E_at_the_crate_on_the_interactable_layer_within_10_units_interacts()
    {
        Load("MainAreaa");
        // Facing straight ahead, E finds nothing to interact with. Mouse X=45, a 90 degree turn by
        // the movement test's scale, faces the crate.
        Press("E");
        Assert.DoesNotContain("Interacting with", Printed);
        Engine.Frame(new[] { "Mouse X=45" });
        Press("E");
        Assert.Contains("Interacting with crate", Printed);
        // Walking back for 1.2 s covers 7.2 units, which leaves the crate out of the 10-unit
        // reach. Assert.Single then confirms the third E added no line.
        Wait(1.2f, "Vertical=-1");
        Press("E");
        Assert.Single(Printed.Split('\n'), line => line == "Interacting with crate");
    }

    [Theory]
    [InlineData("Clown", -1)]
    [InlineData("Devil", 1)]
    public void Character_shows_its_prompt_near_then_dialog_1_2_and_neither_and_walking_away_starts_over(string name, int side)
    {
        Load("MainAreaa");
        Press("E");
        Assert.Null(Find(name + " dialog1"));
        // Side -1 strafes toward the Clown and +1 toward the Devil; 2.5 s at 6 units a second
        // covers 15 units.
        Wait(2.5f, "Horizontal=" + side);
        Assert.NotNull(Find(name + " prompt"));
        Press("E");
        Assert.NotNull(Find(name + " dialog1"));
        Press("E");
        Assert.Null(Find(name + " dialog1"));
        Assert.NotNull(Find(name + " dialog2"));
        Press("E");
        Assert.Null(Find(name + " dialog2"));
        // After the dialog closes, two more presses start the cycle again at dialog2. Walking away
        // therefore has an open dialog to hide as well as the prompt.
        Press("E");
        Press("E");
        Wait(1f, "Horizontal=" + -side);
        Assert.Null(Find(name + " prompt"));
        Assert.Null(Find(name + " dialog2"));
        // Coming back and pressing E opens dialog1, not the next step, so leaving reset the cycle.
        Wait(1f, "Horizontal=" + side);
        Press("E");
        Assert.NotNull(Find(name + " dialog1"));
    }

    [Fact]
    public void Portal_shows_its_two_dialogs_then_loads_the_next_scene_in_the_build_list()
    {
        Load("MainAreaa");
        // Five seconds forward is 30 units. Two presses bring dialog2 and the third loads the next
        // scene, Outro.
        Wait(5f, "Vertical=1");
        Press("E");
        Press("E");
        Assert.NotNull(Find("portal dialog2"));
        Press("E");
        Assert.Equal("Outro", Scene);
    }

    [Fact]
    public void Left_mouse_fires_a_bullet_from_the_muzzle_at_10_units_a_second_that_goes_at_its_first_collision()
    {
        Load("MainAreaa");
        Engine.Frame(new[] { "Mouse0" });
        var bullet = Find("bullet(Clone)").transform;
        // The bullet is already 0.2 ahead of the muzzle in its first frame and 0.4 ahead in the
        // next, which is 10 units a second at a 0.02 s frame.
        Assert.Equal(Find("muzzle").transform.position.z + 0.2f, bullet.position.z, 3);
        Engine.Frame(Array.Empty<string>());
        Assert.Equal(Find("muzzle").transform.position.z + 0.4f, bullet.position.z, 3);
        Wait(0.6f);
        // The bullet is gone after its collision, but Item1 is still there: the collision removes
        // only the bullet.
        Assert.Null(Find("bullet(Clone)"));
        Assert.NotNull(Find("Item1"));
    }

    [Fact]
    public void F_at_the_windmill_eases_its_animator_between_2_and_0_over_a_second()
    {
        Load("MainAreaa");
        var animator = Find("windmill").GetComponent<Animator>();
        // Facing ahead, F misses the windmill and the speed keeps its starting value of 2. Mouse
        // Y=22.5 then tilts the view onto the windmill.
        Press("F");
        Assert.Equal(2f, animator.speed);
        Engine.Frame(new[] { "Mouse Y=22.5" });
        Press("F");
        Wait(0.5f);
        // Easing from 2 to 0 over a second should pass close to 1 halfway through; the range
        // allows for the frame steps.
        Assert.InRange(animator.speed, 0.9f, 1.1f);
        Wait(0.5f);
        Assert.Equal(0f, animator.speed);
        Press("F");
        Wait(1f);
        Assert.Equal(2f, animator.speed);
        Assert.Contains("Stopping animation", Printed);
    }

    [Fact]
    public void Fire1_at_the_lever_on_its_layer_sets_the_start_animation_trigger()
    {
        Load("MainAreaa");
        // With the view straight ahead, Fire1 sets no trigger; Mouse X=-45 turns the player the
        // other way, onto the lever.
        Press("Fire1");
        Assert.DoesNotContain("StartAnimation", Printed);
        Engine.Frame(new[] { "Mouse X=-45" });
        Press("Fire1");
        Assert.Contains("Animator lever: trigger StartAnimation", Printed);
    }

    [Fact]
    public void Camera_rotate_locks_the_cursor_and_the_mouse_turns_the_camera()
    {
        // Unlocked first, so that the Locked result afterwards comes from the camera script.
        Cursor.lockState = CursorLockMode.None;
        Load("JiansRoom");
        Engine.Frame(new[] { "Mouse X=90", "Mouse Y=10" });
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        // This camera follows the input one to one: a yaw of 90, and Mouse Y=10 giving a pitch of
        // -10, which reads as 350.
        Assert.Equal(90f, Find("Camera").transform.eulerAngles.y, 3);
        Assert.Equal(350f, Find("Camera").transform.eulerAngles.x, 3);
    }

    [Fact]
    public void Sign_faces_the_camera_way_prop_spins_mover_circles_and_rider_keeps_its_place()
    {
        Load("MainAreaa");
        // The spinner's axis is overridden to up so that its turn shows up in eulerAngles.y.
        Find("spinner").GetComponent<Rotate>().Angle = Vector3.up;
        Engine.Frame(new[] { "Mouse X=30", "Mouse Y=10" });
        Wait(2.8f);
        // Comparing ToString strings checks to two decimals. The sign takes the 60 degree yaw but
        // none of the camera's pitch.
        Assert.Equal(new Vector3(0f, 60f, 0f).ToString(), Find("sign").transform.eulerAngles.ToString());
        // The expected value uses 2.82 s, the one frame at the mouse input plus the 140 frames of
        // the wait, so 24 × 2.82 = 67.68 degrees.
        Assert.Equal(24f * 2.82f % 360f, Find("spinner").transform.eulerAngles.y, 1);
        var platform = Find("platform").transform.position;
        // The platform must stay 7 to 7.3 units from (0, 0, -20), and the rider must stay exactly
        // one unit above it.
        Assert.InRange((platform - new Vector3(0f, 0f, -20f)).magnitude, 7f, 7.3f);
        Assert.InRange((platform + Vector3.up - Find("rider").transform.position).magnitude, 0f, 0.001f);
    }

    [Fact]
    public void Gizmos_draw_the_collector_and_interaction_rays_and_the_trigger_spheres()
    {
        Load("MainAreaa");
        Engine.Frame(Array.Empty<string>());
        Engine.DrawGizmos();
        // The red collector ray starts at eye height 1.6 and runs 15 units ahead. The yellow ray
        // shares its start, and three white wire spheres of radius 5 mark the triggers.
        Assert.Contains($"Gizmo ray {Color.red} from (0.00, 1.60, 0.00) along (0.00, 0.00, 15.00)", Printed);
        Assert.Contains($"Gizmo ray {Color.yellow} from (0.00, 1.60, 0.00)", Printed);
        foreach (var centre in new[] { "(-20.00, 0.00, 0.00)", "(20.00, 0.00, 0.00)", "(0.00, 0.00, 30.00)" })
            Assert.Contains($"Gizmo wire sphere {Color.white} at {centre} radius 5", Printed);
    }
}
