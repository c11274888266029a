// Stand-in for the XNA types the game calls: no XNA exists on this machine.
using System;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework
{
    public struct Rectangle
    {
        public int X, Y, Width, Height;

        public Rectangle(int x, int y, int width, int height)
        {
            X = x; Y = y; Width = width; Height = height;
        }

        public bool IsEmpty { get { return X == 0 && Y == 0 && Width == 0 && Height == 0; } }

        public bool Intersects(Rectangle r)
        {
            return r.X < X + Width && X < r.X + r.Width && r.Y < Y + Height && Y < r.Y + r.Height;
        }

        /// <summary>The overlap of the two, or the empty rectangle when they do not overlap.</summary>
        public static Rectangle Intersect(Rectangle a, Rectangle b)
        {
            if (!a.Intersects(b)) return new Rectangle();
            int x = Math.Max(a.X, b.X), y = Math.Max(a.Y, b.Y);
            return new Rectangle(x, y, Math.Min(a.X + a.Width, b.X + b.Width) - x, Math.Min(a.Y + a.Height, b.Y + b.Height) - y);
        }
    }

    public struct Vector2
    {
        public float X, Y;

        public Vector2(float x, float y) { X = x; Y = y; }

        public float Length() { return (float)Math.Sqrt(X * X + Y * Y); }
    }

    public static class MathHelper
    {
        public static float Clamp(float value, float min, float max) { return Math.Max(min, Math.Min(max, value)); }
    }
}

namespace Microsoft.Xna.Framework.Input
{
    /// <summary>XNA's key values, which are the Windows key codes.</summary>
    public enum Keys
    {
        None = 0, Back = 8, Tab = 9, Enter = 13, Escape = 27, Space = 32,
        Left = 37, Up = 38, Right = 39, Down = 40,
        D0 = 48, D1, D2, D3, D4, D5, D6, D7, D8, D9,
        A = 65, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Add = 107
    }

    public struct KeyboardState
    {
        readonly Keys[] pressed;

        public KeyboardState(Keys[] pressed) { this.pressed = pressed; }

        public Keys[] GetPressedKeys() { return pressed ?? new Keys[0]; }
    }

    /// <summary>The keys held now: the window sets them, and so can a test.</summary>
    public static class Keyboard
    {
        public static readonly List<Keys> Pressed = new List<Keys>();

        public static KeyboardState GetState()
        {
            return new KeyboardState(Pressed.ToArray());
        }
    }

    /// <summary>The mouse now, in window pixels: the window sets it, and so can a test.</summary>
    public static class Mouse
    {
        public static int X, Y;
        public static bool LeftButton, RightButton, MiddleButton;
    }
}

namespace Galmelio.Edit
{
    public static class GalmelioEdit
    {
        public const int GameWindowWidth = 640;
        public const int GameWindowHeight = 480;
        public const int GameWindowCenterX = GameWindowWidth / 2;
        public const int GameWindowCenterY = GameWindowHeight / 2;
    }
}
