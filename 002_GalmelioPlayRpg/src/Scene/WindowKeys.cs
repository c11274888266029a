/*
 * Window that shows the current key bindings: Update clears its texts and redraws each entry of
 * CustomInput.GameKeys on its own 32-pixel row, so swaps made elsewhere appear on the next Update.
 */
using Galmelio.Run;
using Galmelio.Play.Rpg.Game;
using Galmelio.Play.Rpg.Window;
using Microsoft.Xna.Framework;
using Galmelio.Play.Custom;

namespace Galmelio.Play.Rpg.Scene
{
    public class WindowKeys : WindowBase
    {
        public WindowKeys(int x, int y, int w, int h) : base(x, y, w, h)
        {
            Contents = new Bitmap(Width - 32, Height - 32);
            Contents.Font.Size = 14;
            
        }

        public void Update()
        {
            Contents.ClearTexts();
            for (int i = 0; i < CustomInput.GameKeys.Length; i ++)
            {
                Contents.DrawText(new Rectangle(0, i * 32, 14, 28), CustomInput.GameKeys[i].ToString());
            }
        }
    }
}
