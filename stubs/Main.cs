// Stand-in for the engine's game loop and renderer: a Windows Forms window of the game's size that
// feeds the keyboard and mouse into the input state, runs a frame about 60 times a second and draws
// each visible sprite by Z as its outline and its bitmap's texts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Galmelio.Edit;
using Microsoft.Xna.Framework.Input;
using Keys = Microsoft.Xna.Framework.Input.Keys;
using Drawing = System.Drawing;

namespace Galmelio.Run
{
    public static class Main
    {
        static SceneBase scene, nextScene;

        /// <summary>The running scene; setting it swaps scenes between frames.</summary>
        public static SceneBase Scene
        {
            get { return scene; }
            set { nextScene = value; }
        }

        /// <summary>One frame: input, then the scene or its fork.</summary>
        public static void Update()
        {
            Apply();
            Input.Update();
            if (scene != null) (scene.Fork ?? scene).Update();
            Apply();
        }

        static void Apply()
        {
            if (nextScene != null)
            {
                SceneBase old = scene;
                scene = nextScene;
                nextScene = null;
                if (old != null)
                {
                    if (old.Fork != null) old.Fork.Dispose();
                    old.Dispose();
                }
                scene.LoadSceneContent();
            }
            if (scene != null) scene.ApplyFork();
        }

        public static void Run(SceneBase first)
        {
            Scene = first;
            Application.Run(new GameForm());
        }

        class GameForm : Form
        {
            readonly Timer timer = new Timer { Interval = 16 };
            /// <summary>Keys and buttons let go of wait for a frame, so a quick tap is still seen.</summary>
            readonly List<Action> releases = new List<Action>();
            bool inFrame;

            public GameForm()
            {
                Text = "Galmelio";
                ClientSize = new Drawing.Size(GalmelioEdit.GameWindowWidth, GalmelioEdit.GameWindowHeight);
                DoubleBuffered = true;
                KeyPreview = true;
                KeyDown += (s, e) => { if (!Keyboard.Pressed.Contains((Keys)e.KeyCode)) Keyboard.Pressed.Add((Keys)e.KeyCode); };
                KeyUp += (s, e) => releases.Add(() => Keyboard.Pressed.Remove((Keys)e.KeyCode));
                MouseMove += (s, e) => { Mouse.X = e.X; Mouse.Y = e.Y; };
                MouseDown += (s, e) => SetButton(e.Button, true);
                MouseUp += (s, e) => releases.Add(() => SetButton(e.Button, false));
                Activated += (s, e) => Graphics.IsWindowActive = true;
                Deactivate += (s, e) =>
                {
                    Graphics.IsWindowActive = false;
                    Keyboard.Pressed.Clear();
                };
                timer.Tick += (s, e) =>
                {
                    // A message box shown in a frame keeps ticking: the frame is not entered again.
                    if (inFrame) return;
                    inFrame = true;
                    // A closed message box leaves this window active but without the keyboard.
                    if (ActiveForm == this && !Focused) Focus();
                    Action[] released = releases.ToArray();
                    Main.Update();
                    foreach (Action release in released) release();
                    releases.RemoveRange(0, released.Length);
                    inFrame = false;
                    Invalidate();
                };
                timer.Start();
            }

            static void SetButton(MouseButtons button, bool down)
            {
                if (button == MouseButtons.Left) Mouse.LeftButton = down;
                if (button == MouseButtons.Right) Mouse.RightButton = down;
                if (button == MouseButtons.Middle) Mouse.MiddleButton = down;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.Clear(Drawing.Color.Black);
                Sprite[] sprites = Sprite.Live.Where(s => s.Visible && s.Bitmap != null).OrderBy(s => s.Layer).ThenBy(s => s.Z).ToArray();
                using (Drawing.Pen pen = new Drawing.Pen(Drawing.Color.Gray))
                {
                    foreach (Sprite sprite in sprites)
                    {
                        int x = sprite.X - sprite.OX, y = sprite.Y - sprite.OY;
                        bool cut = !sprite.SourceRect.IsEmpty;
                        Drawing.Rectangle outline = new Drawing.Rectangle(x, y, cut ? sprite.SourceRect.Width : sprite.Bitmap.Width, cut ? sprite.SourceRect.Height : sprite.Bitmap.Height);
                        e.Graphics.FillRectangle(Drawing.Brushes.Black, outline);
                        e.Graphics.DrawRectangle(pen, outline);
                        foreach (var text in sprite.Bitmap.Texts)
                            e.Graphics.DrawString(text.Value, Font, Drawing.Brushes.White, x + text.Key.X, y + text.Key.Y);
                    }
                }
            }
        }
    }
}
