using Galmelio.Edit;

namespace Galmelio.Play.Rpg.Window
{
    /// <summary>The name or key being typed, at most max letters, on its own line below any title.</summary>
    public class WindowKeyEdit : WindowBase
    {
        const int NameLine = 32;
        readonly int max;
        public string Name = "";

        public WindowKeyEdit(int max) : base(0, 0, GalmelioEdit.GameWindowWidth, 96)
        {
            this.max = max;
            Refresh();
        }

        public void Refresh()
        {
            Contents.Texts.RemoveAll(text => text.Key.Y == NameLine);
            Contents.DrawText(0, NameLine, Contents.Width, 32, Name.PadRight(max, '_'));
        }

        /// <summary>Nothing in it moves: the scene types into Name and calls Refresh.</summary>
        public void Update() { }
    }
}
