/*
 * Runs the whole program once per test, with the console's input and output swapped for strings,
 * then reads the printed frame reports and the game's static counters. Play turns semicolons into
 * line breaks so each part becomes one engine command. Last picks the final printed line with a
 * given start, which is the state after the last command. Tests set the static counters first
 * because their values carry over between runs in one process. Parallel runs are turned off
 * because every test shares the console, those statics and the PlayerPrefs file.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each job played from the start: typed commands in, what the game prints and its statics out.</summary>
public class GameTests
{
    static string Play(string commands)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        // Run stops when this reader runs out of lines, so Main returns once the last command has
        // been handled.
        Console.SetIn(new StringReader(commands.Replace(';', '\n')));
        Program.Main();
        return output.ToString();
    }

    /// <summary>
    /// Splitting on a line feed leaves a carriage return behind when the line ending is a carriage
    /// return plus line feed, and Trim removes it. Last throws if no printed line matches.
    /// </summary>
    static string Last(string output, string start) => output.Split('\n').Last(l => l.StartsWith(start)).Trim();

    [Fact]
    public void Playgame_resets_the_counters_and_opens_the_game_with_its_hud()
    {
        Score.points = 500;
        script.count = 7;
        Timer.timeleft = 3;
        string output = Play("click playgame");
        Assert.Equal("scene 1", Last(output, "scene"));
        Assert.Equal((0, 0, 100), (Score.points, script.count, Timer.timeleft));
        Assert.Contains("Score: 0\nCount: 0\nTime: 00:100", output);
    }

    [Fact]
    public void The_music_plays_as_the_game_starts() => Assert.Contains("Player plays at volume 1", Play("click playgame"));

    [Fact]
    public void Start_shows_the_saved_volume_or_1_when_none_is_saved()
    {
        // Deleting the file means the first start finds no saved volume.
        File.Delete("PlayerPrefs.txt");
        Assert.Equal("Volume: 1", Last(Play("click start"), "Volume"));
        string output = Play("slide Volume 0.4;click Save;click playred;click playgreen");
        Assert.Contains("Red plays at volume 0.4", output);
        Assert.Contains("Green plays at volume 0.4", output);
        Assert.Equal("Volume: 0.4", Last(Play("click start"), "Volume"));
    }

    [Fact]
    public void Continue_keeps_score_count_and_time()
    {
        Score.points = 200;
        script.count = 4;
        Timer.timeleft = 42;
        Assert.Contains("Score: 200\nCount: 5\nTime: 00:42", Play("click Continue"));
    }

    /// <summary>
    /// The test expects the loop to end after quitgame, so the following playgame never prints
    /// scene 1.
    /// </summary>
    [Fact]
    public void Quitgame_ends_the_program() => Assert.DoesNotContain("scene 1", Play("click quitgame;click playgame"));

    [Fact]
    public void Letsplay_opens_the_game_with_the_whole_seconds_set()
    {
        Score.points = 300;
        Assert.Contains("Time: 00:30", Play("click settime;slide Playtime 30.7;click letsplay"));
        Assert.Equal((0, 30), (Score.points, Timer.timeleft));
    }

    [Theory]
    [InlineData("key d 0.5", "(1.30, 0.50, 0.00) turned 0")]
    [InlineData("key a 0.5", "(-1.30, 0.50, 0.00) turned 0")]
    [InlineData("key w 0.5", "(0.00, 0.50, 1.30) turned 0")]
    [InlineData("key s 0.5", "(0.00, 0.50, -1.30) turned 0")]
    [InlineData("key k 0.5", "(0.00, 0.52, 0.00) turned 0")]
    [InlineData("key q 0.5", "(0.00, 0.50, 0.00) turned 250")]
    [InlineData("key e 0.1", "(0.00, 0.50, 0.00) turned 310")]
    [InlineData("key p;key d 0.5", "(0.00, 0.50, 0.00) turned 0")]
    [InlineData("key b;key d 0.5", "(5.20, 0.50, 0.00) turned 0")]
    [InlineData("key l;key d 0.5", "(-2.60, 0.50, 0.00) turned 0")]
    public void Keys_push_lift_turn_and_set_the_speed_of_the_ball(string keys, string place)
    {
        // A seconds value of 0.5 runs round(0.5 / 0.02) = 25 frames, and a key with no seconds
        // still runs one frame. The p, b and l rows therefore press their key once before d, and
        // every row starts from the player at (0, 0.5, 0).
        Assert.Equal("Player at " + place, Last(Play("click playgame;" + keys), "Player at"));
    }

    [Fact]
    public void Hits_score_play_and_remove_cubes_and_spheres_but_not_the_terrain()
    {
        // Across the cube at x 3, back across its place and over the sphere at x -3.
        string output = Play("click playgame;key d 1;wait 1;key a 3;wait 1");
        // OnCollisionEnter is sent only on the first frame of a contact, so a hit is expected once
        // per object passed.
        Assert.Contains("YOU COLLIDED WITH AN Cube AT YOUR 0 COLLISION\nGreen plays at volume 1", output);
        Assert.Contains("Score: 100\nCount: 1", output);
        Assert.Contains("YOU COLLIDED WITH AN Sphere AT YOUR 1 COLLISION\nRed plays at volume 1", output);
        Assert.Equal((0, 2), (Score.points, script.count));
        Assert.Contains(", 0.50, 0.00)", Last(output, "Player at"));
    }

    [Theory]
    [InlineData("ExitGame", "scene 0")]
    [InlineData("newgame", "scene 1")]
    public void The_clock_counts_down_to_the_game_over_scene_whose_buttons_lead_on(string button, string scene)
    {
        Score.points = 300;
        string output = Play("slide Playtime 2;click letsplay;wait 1;wait 1.1;click " + button);
        // The last HUD print before the game over must show 1 second, directly followed by the
        // report of scene 3.
        Assert.Contains("Time: 00:1\nscene 3\n", output);
        Assert.Equal(scene, Last(output, "scene"));
        Assert.Equal((button == "newgame" ? 0 : 300, 100), (Score.points, Timer.timeleft));
    }

    [Fact]
    public void Escape_or_pause_opens_the_pause_scene_which_resumes_or_quits()
    {
        // l[6] is the digit after "scene ", so the string lists the printed scenes in order: menu,
        // game, pause, game, pause, menu.
        string scenes = string.Concat(Play("click playgame;key escape;click resume;click pause;click quit")
            .Split('\n').Where(l => l.StartsWith("scene")).Select(l => l[6]));
        Assert.Equal("012120", scenes);
    }

    [Fact]
    public void The_camera_follows_the_ball_at_its_offset() =>
        Assert.Equal("Camera at (1.30, 2.50, -5.00) turned 0", Last(Play("click playgame;key d 0.5"), "Camera at"));

    [Fact]
    public void Endgame_logs_and_play_sounds_the_terrain()
    {
        string output = Play("click playgame;click Endgame;click play");
        Assert.Contains("Game Over!", output);
        Assert.Contains("Terrain plays at volume 1", output);
    }

    [Fact]
    public void Twirl_and_vortex_hand_angle_centre_and_radius_to_their_materials()
    {
        string output = Play("click playgame");
        // 0.873 is 50 degrees converted by Deg2Rad and printed with three decimals (50 × π / 180 ≈
        // 0.8727), so both effects are expected to have an angle of 50 degrees.
        Assert.Contains("_Angle=0.873 _CenterRadius=(0.50, 0.50, 0.30, 0.30)", output);
        Assert.Contains("_Angle=0.873 _CenterRadius=(0.50, 0.50, 0.40, 0.40)", output);
    }
}
