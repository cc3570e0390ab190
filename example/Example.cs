// The engine's part of the game over the stand-in engine: the build's scene list, what each scene
// holds as its inspector sets it, and a frame for each line of typed input.
using System;
using System.Linq;
using UnityEngine;

public static class Example
{
    /// <summary>The build's scene list, by index.</summary>
    public static readonly (string name, Action build)[] Scenes = new (string, Action)[] { ("MainMenu", Menu), ("Empty", () => { }) }
        .Concat(Enumerable.Range(1, 9).Select(n => ("Zombie_Level" + n, (Action)Level))).ToArray();

    static void Menu()
    {
        GameObject menu = new GameObject("Menu");
        menu.AddComponent<AudioSource>();
        PlayButton playButton = menu.AddComponent<PlayButton>();
        playButton.BG = Texture("BG");
        playButton.mySkin = Skin("Play", "style1", "style2", "Settings", "style4", "Dialog", "Help");
        playButton.buttonClick = new AudioClip { name = "buttonClick" };
    }

    static void Level()
    {
        GameObject level = new GameObject("Level");
        level.AddComponent<AudioSource>();
        GameController game = level.AddComponent<GameController>();
        game.clockBG = Texture("clockBG");
        game.clockFG = Texture("clockFG");
        game.texBG = Texture("texBG");
        game.pause = Texture("pause");
        game.gameOver = Texture("gameOver");
        game.Level_Complete = Texture("Level_Complete");
        game.Blood = Texture("Blood");
        game.guiSkin = Skin("HUD", "Pause", "Resume", "Restart", "MainMenu", "Next");
        game.Disable_Control = new GameObject("Controls");
        new GameObject("Player") { tag = "Player1" }.AddComponent<Collider>();
        for (int n = 1; n <= 3; n++)
            new GameObject("Enemy" + n) { tag = "Enemy" }.AddComponent<Collider>();
        logic pickup = new GameObject("Pickup").AddComponent<logic>();
        pickup.Gun = new GameObject("Gun");
        pickup.Shoot = new GameObject("Shoot");
        pickup.Bullet = new GameObject("Bullet");
    }

    static Texture Texture(string name) => new Texture { name = name };

    static GUISkin Skin(params string[] styles) => new GUISkin { customStyles = styles.Select(s => new GUIStyle { name = s }).ToArray() };

    public static void Main()
    {
        Engine.scenes = Scenes;
        Engine.Load(0);
        for (string line; !Engine.quit && (line = Console.ReadLine()) != null;)
            Step(line);
    }

    /// <summary>
    /// One frame from a line: a key's name, "click X Y", "trigger TAG" (OnTriggerEnter with the
    /// collider of each object so tagged) or nothing; then the scene's state.
    /// </summary>
    public static void Step(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 3 && words[0] == "click")
            Input.click = (float.Parse(words[1]), float.Parse(words[2]));
        else if (words.Length == 2 && words[0] == "trigger")
            foreach (GameObject tagged in GameObject.FindGameObjectsWithTag(words[1]))
                Engine.Send("OnTriggerEnter", tagged.GetComponent<Collider>());
        else if (words.Length == 1)
            Input.key = words[0];
        Engine.Frame();
        Console.WriteLine($"== {Application.loadedLevelName}, time scale {Time.timeScale}, volume {AudioListener.volume}: "
            + string.Join(", ", Engine.objects.Where(o => o.activeSelf).Select(o => o.name)));
    }
}
