/*
 * Builds every scene in code at the moment it is loaded. Main registers four builder methods by
 * index, queues index 0 and hands standard input to the engine loop, which calls a builder
 * whenever it switches scene. Each builder creates GameObjects, attaches components and links
 * their fields to other objects made in the same builder, because a scene switch clears every
 * object. Slider, Text, Box and Sound are small factories: each makes a named object with its
 * component and returns it for linking.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// The start: there are no scene files, so each scene is built here in code, its fields set as the
/// Inspector would, and the stand-in engine runs them on typed commands from standard input.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // The array position is the build index: LoadScene(0) opens Menu, 1 Game, 2 Pause and 3
        // GameOver. Assigning the array does not call any builder.
        Engine.scenes = new Action[] { Menu, Game, Pause, GameOver };
        // LoadScene only queues the index, so the Menu objects are built in the first frame that
        // Run plays.
        SceneManager.LoadScene(0);
        Engine.Run(Console.In);
    }

    static void Menu()
    {
        var menu = new GameObject("Menu");
        // Each slider gets its own GameObject named after it, and that name is what the slide
        // command searches for.
        menu.AddComponent<MainMenu>().volumeslider = Slider("Volume", 0);
        menu.AddComponent<Setplaytime>().sdr = Slider("Playtime", 100);
        Sound<Audio>("Red");
        Sound<Audio2>("Green");
    }

    static void Game()
    {
        var terrain = Box("Terrain", "Terrain", new Vector3(0, -0.5f, 0));
        // Box gives a 1 by 1 by 1 collider. Here it is widened to 100 by 100, and with its centre
        // at -0.5 and height 1 its top face sits at y 0.
        terrain.GetComponent<Collider>().size = new Vector3(100, 1, 100);
        terrain.AddComponent<AudioSource>();
        terrain.AddComponent<Collision_audio_play>();

        var player = new GameObject("Player");
        // With its centre at y 0.5 and a default collider 1 high, the player rests on the
        // terrain's top at y 0. The small drop in the first frame is caught by the landing check
        // and snapped back to 0.5.
        player.transform.position = new Vector3(0, 0.5f, 0);
        var body = player.AddComponent<Rigidbody>();
        player.AddComponent<Collider>();
        player.AddComponent<AudioSource>();
        var ball = player.AddComponent<script>();
        ball.rb = body;

        // The two cubes and the sphere stand three units from the player along x or z, and carry
        // tags that match their names.
        Box("Cube", "Cube", new Vector3(3, 0.5f, 0));
        Box("Cube", "Cube", new Vector3(0, 0.5f, 3));
        Box("Sphere", "Sphere", new Vector3(-3, 0.5f, 0));
        ball.ad = Sound<Audio>("Red");
        ball.ad2 = Sound<Audio2>("Green");

        var camera = new GameObject("Camera");
        camera.AddComponent<Camera>();
        var follow = camera.AddComponent<followplayer>();
        follow.player = player.transform;
        follow.offset = new Vector3(0, 2, -5);
        // Twirl and Vortex come after the Camera on the same object, so each frame the engine
        // calls their OnRenderImage in this order, passing each one the texture the previous one
        // wrote.
        camera.AddComponent<Twirl>();
        camera.AddComponent<Vortex>();

        var score = Text("Score");
        var count = Text("Count");
        var time = Text("Time");
        var hud = new GameObject("Hud");
        var labels = hud.AddComponent<Score>();
        labels.txt = score;
        labels.collcount = count;
        hud.AddComponent<Timer>().counter = time;
        hud.AddComponent<ResumeMenu>();
        hud.AddComponent<GameManager>();
    }

    static void Pause() => new GameObject("Pause").AddComponent<ResumeMenu>();

    static void GameOver() => new GameObject("GameOver").AddComponent<Gameover>();

    static Slider Slider(string name, float value)
    {
        var slider = new GameObject(name).AddComponent<Slider>();
        slider.value = value;
        return slider;
    }

    static Text Text(string name) => new GameObject(name).AddComponent<Text>();

    static GameObject Box(string name, string tag, Vector3 position)
    {
        var box = new GameObject(name) { tag = tag };
        box.transform.position = position;
        box.AddComponent<Collider>();
        return box;
    }

    /// <summary>
    /// The AudioSource is added before T, and T is returned so the caller can link the component;
    /// the source stays reachable through GetComponent.
    /// </summary>
    static T Sound<T>(string name) where T : Component, new()
    {
        var sound = new GameObject(name);
        sound.AddComponent<AudioSource>();
        return sound.AddComponent<T>();
    }
}
