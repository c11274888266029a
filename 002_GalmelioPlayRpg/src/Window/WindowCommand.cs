/*
 * Draws a list of commands, one per 32-pixel row, with a "> " mark on the chosen one. Up and Down
 * move the choice and wrap at both ends, and the contents are redrawn only when the choice
 * changes.
 */
using System.Collections.Generic;
using Galmelio.Run;
using Galmelio.Play.Custom;

namespace Galmelio.Play.Rpg.Window
{
    /// <summary>A list of commands; Up and Down move the chosen one, which is marked.</summary>
    public class WindowCommand : WindowBase
    {
        public List<string> Commands;
        public int Index;

        public WindowCommand(int width, List<string> commands) : this(null, width, commands) { }

        /// <summary>
        /// The window has 16 pixels of border on each side, so three commands give a height of 128
        /// and contents 96 high.
        /// </summary>
        public WindowCommand(Viewport viewport, int width, List<string> commands)
            : base(0, 0, width, commands.Count * 32 + 32)
        {
            Commands = commands;
            Refresh();
        }

        public void Refresh()
        {
            Contents.Clear();
            for (int i = 0; i < Commands.Count; i++)
                Contents.DrawText(0, i * 32, Contents.Width, 32, (i == Index ? "> " : "  ") + Commands[i]);
        }

        public void Update()
        {
            if (CustomInput.IsTriggered(CustomInput.Down)) Index = (Index + 1) % Commands.Count;
            else if (CustomInput.IsTriggered(CustomInput.Up)) Index = (Index + Commands.Count - 1) % Commands.Count;
            else return;
            Refresh();
        }
    }
}
