using Galmelio.Run;

namespace Galmelio.Play.Rpg.Window
{
    /// <summary>A window: a sprite whose bitmap is its contents, 16 pixels in from each side.</summary>
    public class WindowBase : Sprite
    {
        public int Width, Height;
        public byte BackOpacity = 200;

        public WindowBase(int x, int y, int w, int h)
        {
            X = x;
            Y = y;
            Width = w;
            Height = h;
            Contents = new Bitmap(w - 32, h - 32);
        }

        public Bitmap Contents
        {
            get { return Bitmap; }
            set { Bitmap = value; }
        }
    }
}
