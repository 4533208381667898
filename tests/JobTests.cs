/*
 * Walks the game's player-facing jobs end to end, from splash through menu, garage, level select
 * and a played level, and then the standalone helper scripts. Each test inherits Play's fresh
 * temporary prefs, scene table and engine reset. It sets any saved values before launching a scene
 * or building a loose object, because the scripts read them when they start. It then advances
 * single frames, seconds of game time or scripted driving, and asserts on objects found by name,
 * on PlayerPrefs and on the loaded scene index. A null from Find stands for an object that is
 * inactive or gone.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

/// <summary>One test for each of the game's jobs (shared/design.md).</summary>
public class JobTests : Play
{
    /// <summary>
    /// Compares with a 0.001 distance tolerance, because positions and directions come out of float
    /// arithmetic and are never exact.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 1e-3f, $"expected {expected}, got {actual}");

    [Fact]
    public void Splash_loads_scene_1_after_five_seconds_of_game_time_even_when_time_was_left_frozen()
    {
        Engine.Launch(Scenes.Splash);
        // Time is frozen after launch, yet AssertLoadsAfter still expects the scene to stay at 4.9
        // s of Run and scene 1 to be loaded by 5.1 s.
        Time.timeScale = 0;
        AssertLoadsAfter(5f, 1);
    }

    [Fact]
    public void Main_menu_plays_music_at_the_saved_volume_raises_money_to_1_and_Play_loads_the_garage_after_3_s()
    {
        PlayerPrefs.SetFloat("gamevolume", 0.4f);
        Engine.Launch(Scenes.Menu);
        Engine.Frame(frame);
        var music = Script<AudioSource>("Main Menu");
        Assert.True(music.isPlaying);
        Assert.Equal(0.4f, music.volume);
        // Fresh prefs hold no money, so GetInt gives 0; the menu lifts that 0 to 1 (RuleTests
        // checks that 50 is kept).
        Assert.Equal(1, PlayerPrefs.GetInt("money"));

        Click("Menu", "play");
        // The loading object shows at once on the click, three seconds before the scene changes.
        Assert.NotNull(Find("Loading"));
        AssertLoadsAfter(3f, Scenes.Garage);
    }

    [Fact]
    public void Garage_sells_the_next_tuk_tuk_for_250_and_Select_saves_it_and_loads_level_select_after_3_s()
    {
        PlayerPrefs.SetInt("money", 300);
        Engine.Launch(Scenes.Garage);
        Engine.Frame(frame);
        Click("Garage", "next");
        // The extra 0.1 s lets the garage refresh its price and buttons after the click.
        Engine.Run(0.1f);
        Assert.Equal("250", Script<Text>("Price text").text);
        Assert.NotNull(Find("Buy"));
        Assert.Null(Find("Select"));

        Click("Garage", "buyTukTuk");
        Engine.Run(0.1f);
        // Buying the second car sets "tuktuk1" to 1 and removes "Lock 2": the owned flags count
        // from 0 and the locks from 1.
        Assert.Equal(1, PlayerPrefs.GetInt("tuktuk1"));
        Assert.Null(Find("Lock 2"));

        Click("Garage", "select");
        // The saved choice counts from 1, so the second car is saved as 2.
        Assert.Equal(2, PlayerPrefs.GetInt("tuktuk"));
        AssertLoadsAfter(3f, Scenes.LevelSelect);
    }

    [Fact]
    public void Level_select_opens_the_first_level_and_a_level_button_saves_it_and_loads_the_game_after_half_a_second()
    {
        Engine.Launch(Scenes.LevelSelect);
        Engine.Frame(frame);
        // With no "levelclear" saved (0), only the first level button is open.
        Assert.True(Script<LevelSelection>("Level select").levels[0].interactable);
        Assert.False(Script<LevelSelection>("Level select").levels[1].interactable);

        Click("Level select", "level3");
        Assert.Equal(3, PlayerPrefs.GetInt("level"));
        AssertLoadsAfter(0.5f, Scenes.Game);
    }

    [Fact]
    public void Game_set_up_shows_only_the_chosen_tuk_tuk_and_its_map_follows_it_and_turns_the_level_on()
    {
        // Choice 2 keeps "TUKTUK1" and "Map 2" and hides the rest; the car names run "TUKTUK",
        // "TUKTUK1", "TUKTUK2" for choices 1 to 3.
        StartLevel(3, tuktuk: 2);
        Assert.Null(Find("TUKTUK"));
        Assert.NotNull(Find("TUKTUK1"));
        Assert.Null(Find("TUKTUK2"));
        Assert.Null(Find("Map 1"));
        Assert.NotNull(Find("Map 2"));
        Assert.Null(Find("Map 3"));
        Assert.Same(Find("TUKTUK1").transform, Script<RCCCarCamera>("Main Camera").playerCar);
        Assert.NotNull(Find("Level3"));
        Assert.Null(Find("Level1"));
    }

    [Fact]
    public void Playing_level_1_spawns_picks_up_and_seats_the_passenger_and_pays_at_the_last_checkpoint()
    {
        PlayerPrefs.SetInt("tuktuk", 1);
        PlayerPrefs.SetInt("level", 1);
        Engine.Launch(Scenes.Game);
        var car = Find("TUKTUK");
        // The car is moved away first, so the next assertion shows that the first frame placed it
        // at the spawn point.
        car.transform.position = new Vector3(50, 0, 50);
        Engine.Frame(frame);
        Near(Find("Spawn").transform.position, car.transform.position);

        // DriveUntil gives up after 7200 frames, two minutes at 60 fps; the next line catches a
        // level that never finished.
        DriveUntil(() => Find("Level complete"));
        Assert.NotNull(Find("Level complete"));
        Assert.Same(car.transform, Find("Seated passenger").transform.parent);
        // Money starts at 0 here because the menu was never launched, so 10 is exactly level 1's
        // reward.
        Assert.Equal(10, PlayerPrefs.GetInt("money"));
        Assert.Equal(1, PlayerPrefs.GetInt("levelclear"));
    }

    [Fact]
    public void Falling_onto_the_road_zone_freezes_time_and_shows_game_over()
    {
        StartLevel(1);
        // Dropping the car onto the fall zone must trip game over on the very next frame.
        Find("TUKTUK").transform.position = Find("Fall zone").transform.position;
        Engine.Frame(frame);
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(Find("Game over (fell)"));
        Assert.Null(Find("Map 1"));
    }

    [Fact]
    public void In_game_controls_switch_cameras_pause_and_resume_and_load_the_menus()
    {
        StartLevel(1, tuktuk: 2);
        var chase = Find("Main Camera");
        Click("Controls", "switchcam");
        Assert.False(chase.activeSelf);
        // The in-vehicle camera exists only while switched on; it sits under the chosen car and is
        // gone after switching back.
        Assert.Same(Find("TUKTUK1").transform, Find("In-vehicle camera").transform.parent);
        Click("Controls", "switchcam");
        Assert.True(chase.activeSelf);
        Assert.Null(Find("In-vehicle camera"));

        Click("Controls", "pause");
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(Find("Pause panel"));
        Assert.Null(Find("Map 2"));
        Click("Controls", "resume");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Find("Pause panel"));
        Assert.NotNull(Find("Map 2"));

        Click("Controls", "restart");
        Engine.Frame(frame);
        // A destroyed object converts to false, so this checks that the restart unloaded the old
        // scene's camera.
        Assert.False(chase);
        Assert.Equal(Scenes.Game, Application.loadedLevel);
        Click("Controls", "nextLevel");
        Engine.Frame(frame);
        Assert.Equal(Scenes.LevelSelect, Application.loadedLevel);
        // nextLevel left the game scene, so the game is started again before the main menu button
        // is tested.
        StartLevel(1);
        Click("Controls", "MM");
        Engine.Frame(frame);
        Assert.Equal(Scenes.Menu, Application.loadedLevel);
    }

    [Fact]
    public void Pointer_faces_the_first_active_checkpoint_of_the_saved_level()
    {
        StartLevel(2);
        var pointer = Find("Pointer").transform;
        var checkpoints = Script<Level2>("Level2").checkpoints;
        Assert.Same(checkpoints[0].transform, Script<Tracking>("Pointer").target);

        // Calling the trigger handler stands in for the car reaching checkpoint 0, which moves the
        // pointer on to checkpoint 1.
        Click("Level2", "OnTriggerObj");
        Engine.Frame(frame);
        Assert.Same(checkpoints[1].transform, Script<Tracking>("Pointer").target);
        var toTarget = checkpoints[1].transform.position - pointer.position;
        // Both sides are unit vectors, so this checks direction alone.
        Near(toTarget * (1f / toTarget.magnitude), pointer.forward);
    }

    [Fact]
    public void Follow_camera_stays_distance_behind_and_height_above_its_target_looking_at_it()
    {
        var target = new GameObject("Target").transform;
        target.position = new Vector3(3, 1, 4);
        // Turned 90° about Y, the target faces +X. Standing 10 units behind it and 5 above gives
        // (3-10, 1+5, 4) = (-7, 6, 4).
        target.Rotate(0, 90, 0);
        // A damping of 100 over a 1/60 s frame gives a blend above 1, so the camera is expected to
        // settle in one frame.
        var camera = Loose<SmoothFollow>("Camera", ("target", target), ("rotationDamping", 100f), ("heightDamping", 100f)).transform;
        Engine.Frame(frame);
        Near(new Vector3(-7, 6, 4), camera.position);
        var toTarget = target.position - camera.position;
        Near(toTarget * (1f / toTarget.magnitude), camera.forward);
    }

    [Fact]
    public void Chasing_agent_heads_for_the_destination_object_wherever_it_goes()
    {
        var destination = new GameObject("Destination");
        destination.transform.position = new Vector3(10, 0, 0);
        var chaser = Loose<navmove>("Chaser", ("destination", destination));
        var agent = chaser.gameObject.AddComponent<NavMeshAgent>();
        Engine.Frame(frame);
        Near(new Vector3(10, 0, 0), agent.destination);
        destination.transform.position = new Vector3(0, 0, 8);
        Engine.Frame(frame);
        // The agent's destination follows the object's later moves, not only its first position.
        Near(new Vector3(0, 0, 8), agent.destination);
    }

    [Fact]
    public void Spinner_turns_minus_50_degrees_a_second_about_Y()
    {
        var spinner = Loose<rotation>("Spinner").transform;
        Engine.Run(1f);
        // 0 - 50 wraps to 310 degrees after one second; the comparison allows one decimal place.
        Assert.Equal(310f, spinner.eulerAngles.y, 1);
    }

    [Fact]
    public void Timed_actions_activate_deactivate_destroy_and_reload_after_their_delays()
    {
        // A scene is launched so that ReloadLevel has one to reload; the splash object showing at
        // the end proves it was reloaded.
        Engine.Launch(Scenes.Splash);
        var shown = new GameObject("Shown");
        shown.SetActive(false);
        var hidden = new GameObject("Hidden");
        var doomed = new GameObject("Doomed");
        TimedObjectActivator.Entry Entry(GameObject target, TimedObjectActivator.Action action, float delay) =>
            new TimedObjectActivator.Entry { target = target, action = action, delay = delay };
        var entries = new TimedObjectActivator.Entries
        {
            entries = new[]
            {
                Entry(shown, TimedObjectActivator.Action.Activate, 1), Entry(hidden, TimedObjectActivator.Action.Deactivate, 1),
                Entry(doomed, TimedObjectActivator.Action.Destroy, 2), Entry(null, TimedObjectActivator.Action.ReloadLevel, 3),
            },
        };
        Loose<TimedObjectActivator>("Activator", ("entries", entries));
        // At 0.9 s no delay has run out; at 1.1 s the two 1 s entries have fired, at 2.1 s the
        // destroy, and at 3.1 s the reload.
        Engine.Run(0.9f);
        Assert.False(shown.activeSelf);
        Assert.True(hidden.activeSelf);
        Engine.Run(0.2f);
        Assert.True(shown.activeSelf);
        Assert.False(hidden.activeSelf);
        Assert.True(doomed);
        Engine.Run(1f);
        Assert.False(doomed);
        Assert.True(shown);
        Engine.Run(1f);
        // The reload also removes the loose objects built in this test, including the one
        // activated at 1 s.
        Assert.False(shown);
        Assert.NotNull(Find("Splash"));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void Timed_destruction_destroys_its_object_after_the_time_out_keeping_the_children_only_when_detached(bool detach)
    {
        var child = new GameObject("Child");
        var doomed = Loose<TimedObjectDestructor>("Doomed", ("m_DetachChildren", detach), ("m_TimeOut", 2f));
        // The child is attached after the script wakes, so its handling is decided when the
        // time-out fires.
        child.transform.SetParent(doomed.transform);
        Engine.Run(1.9f);
        Assert.True(doomed.gameObject);
        Engine.Run(0.2f);
        Assert.False(doomed.gameObject);
        // The child outlives the destruction only when the children are detached.
        Assert.Equal(detach, (bool)child);
    }

    [Fact]
    public void Time_manager_keeps_the_first_instance()
    {
        // The instance is static and outlives each test's engine reset, so it is cleared for the
        // first object to claim it.
        TimeManager.instance = null;
        var first = Loose<TimeManager>("First");
        Loose<TimeManager>("Second");
        Assert.Same(first, TimeManager.instance);
    }
}
