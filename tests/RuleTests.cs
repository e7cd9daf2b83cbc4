/*
 * Checks the edge cases behind the jobs, through the same Play helpers: jump physics and its
 * cooldown, misses by the collector, and the missing-animator error path.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : Play
{
    [Fact]
    public void Jump_rises_at_7_against_gravity_10_and_waits_out_its_1_s_cooldown()
    {
        Load("MainAreaa");
        var player = Find("Player").transform;
        Engine.Frame(Array.Empty<string>());
        Engine.Frame(new[] { "Jump" });
        Wait(0.68f);
        Assert.InRange(player.position.y, 2.45f, 2.55f);
        Wait(1f);
        Assert.Equal(0f, player.position.y);

        // The first jump counts toward the 3 sounds, so holding Jump for 1.2 s jumped twice, a 1 s
        // cooldown apart.
        Find("Player").GetComponent<PlayerMovement>().jumpPower = 2f;
        Wait(1.2f, "Jump");
        Assert.Equal(3, Printed.Split("Sound: jump").Length - 1);
    }

    [Fact]
    public void Collector_does_nothing_for_an_item_out_of_reach_or_a_collider_that_is_not_an_item()
    {
        Load("AlisRoom");
        // Backing up for 1 s takes the player out of reach of the item. Later the crate, facing
        // the player, is a collider but not an item.
        Wait(1f, "Vertical=-1");
        Press("F");
        Assert.NotNull(Find("Item"));
        Load("MainAreaa");
        Engine.Frame(new[] { "Mouse X=45" });
        Press("F");
        Assert.NotNull(Find("crate"));
        Assert.DoesNotContain("Item collected", Printed);
    }

    [Fact]
    public void Animation_control_without_an_animator_logs_an_error_and_turns_itself_off()
    {
        Load("MainAreaa");
        var control = Find("windmill").GetComponent<AnimationControl>();
        // With no animator, one F press logs the error and disables the component before any key
        // handling runs.
        control.animator = null;
        Engine.Frame(new[] { "Mouse Y=22.5" });
        Press("F");
        Assert.Contains("ERROR: Animator reference is null", Printed);
        Assert.False(control.enabled);
        Assert.DoesNotContain("F key pressed", Printed);
    }
}
