/*
 * Lets the player pick a letter, Del, Ok or Out from a grid of 29 cells in three rows of 10, with
 * a 32-pixel cursor sprite over the chosen cell. Character reports the chosen cell, and the scene
 * acts on it.
 */
using Galmelio.Run;
using Galmelio.Play.Custom;

namespace Galmelio.Play.Rpg.Window
{
    /// <summary>A grid of A to Z then "Del", "Ok", "Out"; the direction keys move a cursor over it.</summary>
    public class WindowNameInput : WindowBase
    {
        const int Columns = 10;
        static readonly string[] Cells = "A B C D E F G H I J K L M N O P Q R S T U V W X Y Z Del Ok Out".Split(' ');
        readonly Sprite cursor = new Sprite { Bitmap = new Bitmap(32, 32) };
        int index;

        public WindowNameInput() : base(0, 96, Columns * 32 + 32, 128)
        {
            for (int i = 0; i < Cells.Length; i++)
                Contents.DrawText(i % Columns * 32, i / Columns * 32, 32, 32, Cells[i]);
            MoveCursor(0);
        }

        /// <summary>The chosen cell.</summary>
        public string Character { get { return Cells[index]; } }

        void MoveCursor(int to)
        {
            // There is no wrapping, so moves that leave the list are dropped: Down from U (20) to
            // 30 or Up from F (5) does nothing, while Right from J (9) goes on to K (10).
            if (to < 0 || to >= Cells.Length) return;
            index = to;
            // The cursor is placed from the window's position at the time of the call, one layer
            // above the window.
            cursor.X = X + index % Columns * 32;
            cursor.Y = Y + index / Columns * 32;
            cursor.Z = Z + 1;
        }

        public void Update()
        {
            if (CustomInput.IsTriggered(CustomInput.Right)) MoveCursor(index + 1);
            if (CustomInput.IsTriggered(CustomInput.Left)) MoveCursor(index - 1);
            if (CustomInput.IsTriggered(CustomInput.Down)) MoveCursor(index + Columns);
            if (CustomInput.IsTriggered(CustomInput.Up)) MoveCursor(index - Columns);
        }

        public override void Dispose()
        {
            cursor.Dispose();
            base.Dispose();
        }
    }
}
