using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Xna.Framework.Input;
using Galmelio.Run;
using Galmelio.Play.Custom;
using Galmelio.Play.Data;
using Galmelio.Play.Rpg.Game;
using Galmelio.Play.Rpg.Scene;
using Xunit;
using Keys = Microsoft.Xna.Framework.Input.Keys;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game as a player would: frames of Main with the keyboard and mouse set.</summary>
static class Play
{
    static Play()
    {
        Storage.Folder = Path.Combine(Path.GetTempPath(), "GalmelioTests-" + Guid.NewGuid());
        // Closes each message box as soon as it waits for the player.
        Application.Idle += (s, e) => { foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Close(); };
        InData.Load();
        CacheIcon.LoadContent();
        Pointer.Initialize();
    }

    public static void Frame(params Keys[] keys)
    {
        Keyboard.Pressed.Clear();
        Keyboard.Pressed.AddRange(keys);
        Main.Update();
    }

    public static void Press(Keys key, int times = 1)
    {
        for (int i = 0; i < times; i++)
        {
            Frame(key);
            Frame();
        }
    }

    public static void Start(SceneBase scene)
    {
        Main.Scene = scene;
        Frame();
    }

    public static void NewGame()
    {
        Start(new SceneTitle());
        Press(Keys.Enter);
        Pointer.ResetPathFinding();
    }

    public static void Hover(int x, int y)
    {
        Mouse.X = x;
        Mouse.Y = y;
        Frame();
    }

    public static void Click(int x, int y, bool left = true)
    {
        Mouse.LeftButton = left;
        Mouse.RightButton = !left;
        Hover(x, y);
        Mouse.LeftButton = Mouse.RightButton = false;
    }

    /// <summary>Frames about 60 a second, until done or ten seconds have passed.</summary>
    public static void FramesUntil(Func<bool> done)
    {
        for (int i = 0; i < 600 && !done(); i++)
        {
            Frame();
            System.Threading.Thread.Sleep(16);
        }
    }

    /// <summary>Picks a cell of the letter grid (A is 0, then Del 26, Ok 27, Out 28), starting from A.</summary>
    public static void Choose(int cell)
    {
        Press(Keys.Up, 2);
        Press(Keys.Left, 9);
        Press(Keys.Right, cell);
        Press(Keys.Enter);
    }

    public static void Type(string letters)
    {
        foreach (char letter in letters) Choose(letter - 'A');
    }
}
