// Stand-in for the engine's runtime: bitmaps and sprites that keep what is drawn, the content cache,
// screen effects, input, sound that keeps what plays, and scenes. No art or sound ships.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Galmelio.Run
{
    public class Font
    {
        public int Size = 18;
    }

    public class Bitmap
    {
        public readonly int Width, Height;
        public readonly Font Font = new Font();
        /// <summary>The texts drawn on it, with their places: what the window shows and a test reads.</summary>
        public readonly List<KeyValuePair<Rectangle, string>> Texts = new List<KeyValuePair<Rectangle, string>>();

        public Bitmap(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public void DrawText(int x, int y, int width, int height, string text, int align = 0, bool outline = false)
        {
            Texts.Add(new KeyValuePair<Rectangle, string>(new Rectangle(x, y, width, height), text));
        }

        public void DrawText(Rectangle rect, string text) { DrawText(rect.X, rect.Y, rect.Width, rect.Height, text); }

        public void DrawText(string text, int align) { DrawText(0, 0, Width, Height, text, align); }

        public void ClearTexts() { Texts.Clear(); }

        public void Clear() { ClearTexts(); }
    }

    public class Sprite
    {
        /// <summary>The sprites not disposed, which the window draws.</summary>
        public static readonly List<Sprite> Live = new List<Sprite>();
        /// <summary>1 while a fork loads, so that its sprites are drawn over its scene's.</summary>
        internal static int NewLayer;
        internal readonly int Layer = NewLayer;

        public Bitmap Bitmap;
        public int X, Y, Z, OX, OY;
        public byte Opacity = 255;
        public bool Visible = true;
        public Rectangle SourceRect;

        public Sprite()
        {
            Live.Add(this);
        }

        /// <summary>Sets the origin to the bitmap's centre.</summary>
        public void Center()
        {
            OX = Bitmap.Width / 2;
            OY = Bitmap.Height / 2;
        }

        public virtual void Dispose()
        {
            Live.Remove(this);
        }
    }

    public class GalmelioMouse : Sprite
    {
        bool left, right, middle;

        public bool IsLeftTriggered { get; private set; }
        public bool IsRightTriggered { get; private set; }
        public bool IsMiddleTriggered { get; private set; }

        /// <summary>Takes the mouse state; a button is triggered in the frame it goes down.</summary>
        public void Update()
        {
            X = Mouse.X;
            Y = Mouse.Y;
            IsLeftTriggered = Mouse.LeftButton && !left;
            IsRightTriggered = Mouse.RightButton && !right;
            IsMiddleTriggered = Mouse.MiddleButton && !middle;
            left = Mouse.LeftButton;
            right = Mouse.RightButton;
            middle = Mouse.MiddleButton;
        }
    }

    public static class Cache
    {
        public static Bitmap Icon(string name) { return new Bitmap(24, 24); }

        public static Bitmap Picture(string name) { return new Bitmap(256, 128); }

        /// <summary>Reads Content/folder/name.xml beside the program.</summary>
        public static T LoadFile<T>(string folder, string name)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Content", folder + name + ".xml");
            using (FileStream stream = File.OpenRead(path))
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
        }
    }

    public class Tone
    {
        public int Red, Green, Blue, Gray;

        public Tone(int red, int green, int blue, int gray)
        {
            Red = red; Green = green; Blue = blue; Gray = gray;
        }
    }

    public class Viewport
    {
        public Tone Tone = new Tone(0, 0, 0, 0);
    }

    /// <summary>Screen effects have nothing to do in this stand-in.</summary>
    public static class Graphics
    {
        public static readonly Viewport Foreground = new Viewport();
        public static readonly Viewport Background = new Viewport();
        /// <summary>False only while the game window is deactivated.</summary>
        public static bool IsWindowActive = true;

        public static void Transition(int frames) { }

        public static void Freeze() { }
    }

    public static class Input
    {
        static Keys[] last = new Keys[0], now = new Keys[0];

        /// <summary>Takes the keyboard state, once a frame.</summary>
        public static void Update()
        {
            last = now;
            now = Keyboard.GetState().GetPressedKeys();
        }

        public static bool IsPressed(Keys key) { return Array.IndexOf(now, key) >= 0; }

        /// <summary>Down this frame and up the last.</summary>
        public static bool IsTriggered(Keys key) { return IsPressed(key) && Array.IndexOf(last, key) < 0; }
    }

    /// <summary>There is no sound device: it keeps what plays.</summary>
    public static class Audio
    {
        public static string Song;
        public static readonly List<string> SoundEffects = new List<string>();

        public static void SongPlay(string name) { Song = name; }

        public static void SongStop() { Song = null; }

        public static void SoundEffectPlay(string name) { SoundEffects.Add(name); }
    }

    public static class GamerServices
    {
        /// <summary>The text of the last message shown.</summary>
        public static string LastMessage;

        public static void ShowMessage(string title, string text)
        {
            LastMessage = text;
            System.Windows.Forms.MessageBox.Show(text, title);
        }
    }

    public abstract class SceneBase
    {
        SceneBase startingFork;
        bool endingFork;

        /// <summary>The second scene, updated instead of this one and drawn over it.</summary>
        public SceneBase Fork { get; private set; }

        public abstract void LoadSceneContent();
        public abstract void Update();
        public abstract void Dispose();

        public void StartFork(SceneBase fork) { startingFork = fork; }

        public void TerminateFork() { endingFork = Fork != null; }

        /// <summary>Fork starts and ends take effect between frames.</summary>
        internal void ApplyFork()
        {
            if (endingFork)
            {
                Fork.Dispose();
                Fork = null;
                endingFork = false;
            }
            if (startingFork != null)
            {
                Fork = startingFork;
                startingFork = null;
                Sprite.NewLayer = 1;
                Fork.LoadSceneContent();
                Sprite.NewLayer = 0;
            }
        }
    }
}
