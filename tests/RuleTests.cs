/*
 * Pins down the rules and boundaries that the player jobs rest on. Theories run one flow over edge
 * values such as 499 against 500 money, levelclear from 0 to 12, and each of the ten levels'
 * rewards. Each test starts from Play's fresh prefs, saves any values first, launches a scene and
 * advances frames, game time or scripted driving. It then checks PlayerPrefs, names found or
 * missing, and text shown on screen.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : Play
{
    [Fact]
    public void Main_menu_keeps_money_above_0_saves_the_volume_and_its_exit_panel_quits_or_hides()
    {
        PlayerPrefs.SetInt("money", 50);
        PlayerPrefs.SetFloat("gamevolume", 0.3f);
        Engine.Launch(Scenes.Menu);
        Engine.Frame(frame);
        // Money above 0 is kept as it is; only an empty balance is raised to 1.
        Assert.Equal(50, PlayerPrefs.GetInt("money"));

        Click("Menu", "setting");
        var volume = Script<Slider>("Volume");
        Assert.Equal(0.3f, volume.value);
        volume.value = 0.8f;
        Click("Menu", "okBtn");
        Assert.Equal(0.8f, PlayerPrefs.GetFloat("gamevolume"));
        Assert.Equal(0.8f, Script<AudioSource>("Main Menu").volume);
        Assert.Null(Find("Setting panel"));

        // Escape is held for one frame only and then released, so later frames do not reopen the
        // panel.
        Engine.HeldKeys.Add(KeyCode.Escape);
        Engine.Frame(frame);
        Assert.NotNull(Find("Exit panel"));
        Engine.HeldKeys.Clear();
        Click("Menu", "no");
        Assert.Null(Find("Exit panel"));
        Click("Menu", "yes");
        Assert.True(Engine.QuitRequested);

        var printed = new StringWriter();
        var console = Console.Out;
        // The stub's OpenURL only prints, so the console is captured; it is restored before the
        // assert so that a failure still reports normally.
        Console.SetOut(printed);
        Click("Menu", "RateUs");
        Console.SetOut(console);
        Assert.Contains("https://play.google.com/store/apps/details?id=", printed.ToString());
    }

    [Fact]
    public void Garage_wraps_around_both_ways()
    {
        Engine.Launch(Scenes.Garage);
        Engine.Frame(frame);
        // Previous from the first car wraps to the third (price 500); next from the third wraps
        // back to the first, which is owned, so Select shows and no price.
        Click("Garage", "previous");
        Engine.Run(0.1f);
        Assert.NotNull(Find("Tuk-tuk 3"));
        Assert.Equal("500", Script<Text>("Price text").text);
        Click("Garage", "next");
        Engine.Run(0.1f);
        Assert.NotNull(Find("Tuk-tuk 1"));
        Assert.Null(Find("Tuk-tuk 3"));
        Assert.Null(Find("Price"));
        Assert.NotNull(Find("Select"));
    }

    [Theory]
    [InlineData(499, false)]
    [InlineData(500, true)]
    public void Garage_sells_the_third_tuk_tuk_for_500_else_shows_the_alert_for_2_s(int money, bool bought)
    {
        PlayerPrefs.SetInt("money", money);
        Engine.Launch(Scenes.Garage);
        Engine.Frame(frame);
        Click("Garage", "previous");
        Engine.Run(0.1f);
        Click("Garage", "buyTukTuk");
        Assert.Equal(bought ? 1 : 0, PlayerPrefs.GetInt("tuktuk2"));
        Assert.Equal(!bought, Find("Alert") != null);
        // The alert is still up at 1.9 s and gone by 2.1 s, so it lasts 2 s.
        Engine.Run(1.9f);
        Assert.Equal(!bought, Find("Alert") != null);
        Engine.Run(0.2f);
        Assert.Null(Find("Alert"));
        Assert.Equal(bought, Find("Lock 3") == null);
    }

    [Theory]
    [InlineData(Scenes.Garage, "Garage", "back", Scenes.Menu)]
    [InlineData(Scenes.LevelSelect, "Level select", "backbtn", Scenes.Garage)]
    public void Back_loads_the_previous_screen_after_3_s(int scene, string objectName, string handler, int previous)
    {
        Engine.Launch(scene);
        Engine.Frame(frame);
        Click(objectName, handler);
        Assert.NotNull(Find("Loading"));
        AssertLoadsAfter(3f, previous);
    }

    [Theory]
    [InlineData(0, 1)]
    [InlineData(5, 6)]
    [InlineData(9, 10)]
    [InlineData(12, 0)]
    public void Level_select_opens_buttons_and_locks_up_to_levelclear(int levelclear, int open)
    {
        PlayerPrefs.SetInt("levelclear", levelclear);
        Engine.Launch(Scenes.LevelSelect);
        Engine.Frame(frame);
        var select = Script<LevelSelection>("Level select");
        for (int i = 0; i < 10; i++)
        {
            Assert.Equal(i < open, select.levels[i].interactable);
            Assert.Equal(i >= open, select.locks[i].activeSelf);
        }
    }

    [Theory]
    [InlineData(1, 10, 1)]
    [InlineData(2, 30, 2)]
    [InlineData(3, 50, 3)]
    [InlineData(4, 70, 4)]
    [InlineData(5, 90, 5)]
    [InlineData(6, 100, 6)]
    [InlineData(7, 110, 7)]
    [InlineData(8, 120, 8)]
    [InlineData(9, 130, 9)]
    [InlineData(10, 150, 9)]
    public void Each_level_pays_its_reward_stops_its_timer_and_its_progress_opens_the_next_in_level_select(int level, int reward, int levelclear)
    {
        StartLevel(level);
        DriveUntil(() => Find("Level complete"));
        Assert.Null(Find("Game over"));
        Assert.Equal(reward, PlayerPrefs.GetInt("money"));
        Assert.Equal(levelclear, PlayerPrefs.GetInt("levelclear"));
        string timer = Script<Text>("Timer").text;
        // Another 100 s changes neither the timer nor the outcome, so completing the level stops
        // the timer.
        Engine.Run(100f);
        Assert.Null(Find("Game over"));
        Assert.Equal(timer, Script<Text>("Timer").text);

        Click("Controls", "nextLevel");
        Engine.Run(0.1f);
        var levels = Script<LevelSelection>("Level select").levels;
        for (int i = 0; i < 10; i++)
            Assert.Equal(i <= Math.Min(level, 9), levels[i].interactable);
    }

    [Theory]
    [InlineData(2, "TUKTUK1")]
    [InlineData(3, "TUKTUK2")]
    public void Pickup_adds_time_and_holds_the_chosen_tuk_tuk_until_the_passenger_is_seated_in_it(int tuktuk, string car)
    {
        StartLevel(1, tuktuk);
        var checkpoint = Script<Level1>("Level1").checkpoints[0];
        // Checkpoint 0 switching off marks the passenger's pickup.
        DriveUntil(() => !checkpoint.activeSelf);
        var body = Script<Rigidbody>(car);
        Assert.True(body.isKinematic);
        var held = body.transform.position;
        // Half a second of driving leaves the held car exactly where it was, because it stays
        // kinematic until the passenger is seated.
        Scenes.Drive(0.5f);
        Assert.Equal(held, body.transform.position);
        // A timer above 30 shows that the pickup added time.
        Assert.True(float.Parse(Script<Text>("Timer").text) > 30);

        DriveUntil(() => Find("Seated passenger"));
        Assert.False(body.isKinematic);
        Assert.Same(body.transform, Find("Seated passenger").transform.parent);
    }

    [Fact]
    public void Timer_below_0_shows_game_over_and_pause_freezes_it_until_resume()
    {
        StartLevel(1);
        Engine.Run(1f);
        Click("Controls", "pause");
        Engine.Run(30f);
        // Level 1's timer reads 14 after one second (15 - 1) and does not move while paused.
        Assert.Equal("14", Script<Text>("Timer").text);
        Assert.Null(Find("Game over"));
        Click("Controls", "resume");
        // 14.2 s after resuming, the timer is at -0.2, below 0, so game over shows and the map
        // hides.
        Engine.Run(14.2f);
        Assert.NotNull(Find("Game over"));
        Assert.Null(Find("Map 1"));
    }

    [Fact]
    public void Hits_by_the_wrong_tag_are_ignored_by_checkpoints_seats_and_the_fall_check()
    {
        StartLevel(1);
        var checkpoint = Script<Level1>("Level1").checkpoints[0];
        // A "people"-tagged collider at the checkpoint must trigger nothing: the checkpoint stays
        // on, no passenger is seated and time keeps running.
        var stranger = new GameObject("Stranger") { tag = "people" };
        stranger.AddComponent<Collider>();
        stranger.transform.position = checkpoint.transform.position;
        Engine.Run(0.1f);
        Assert.True(checkpoint.activeSelf);
        Assert.Null(Find("Seated passenger"));
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Find("Game over (fell)"));
    }

    [Fact]
    public void With_no_saved_tuk_tuk_the_vehicles_maps_and_cameras_stay_as_the_scene_has_them()
    {
        // No "tuktuk" is saved, so GetInt gives 0 and no car is chosen. Every car and map stays,
        // the camera has no car, and switchcam keeps the main camera.
        PlayerPrefs.SetInt("level", 1);
        Engine.Launch(Scenes.Game);
        Engine.Frame(frame);
        Assert.NotNull(Find("TUKTUK"));
        Assert.NotNull(Find("TUKTUK1"));
        Assert.NotNull(Find("TUKTUK2"));
        Assert.NotNull(Find("Map 1"));
        Assert.NotNull(Find("Map 2"));
        Assert.NotNull(Find("Map 3"));
        Assert.Null(Script<RCCCarCamera>("Main Camera").playerCar);
        Click("Controls", "switchcam");
        Assert.NotNull(Find("Main Camera"));
    }
}
