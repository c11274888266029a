/*
 * Shows the title menu with the title music, centred across and 32 pixels above the bottom of the
 * window. Each frame the menu moves first, so Action acts on this frame's choice. New Game starts
 * a fresh game on the map, Continue goes to loading and Keys goes to the bindings.
 */
using System.Collections.Generic;
using Galmelio.Edit;
using Galmelio.Run;
using Galmelio.Play.Custom;
using Galmelio.Play.Rpg.Game;
using Galmelio.Play.Rpg.Window;

namespace Galmelio.Play.Rpg.Scene
{
    public class SceneTitle : SceneBase
    {
        private WindowCommand commandWindow;

        public override void LoadSceneContent()
        {
            InGame.System.SongPlay(InData.System.TitleMusicLoop);
            commandWindow = new WindowCommand(192, new List<string> { "New Game", "Continue", "Keys" });
            commandWindow.X = (GalmelioEdit.GameWindowWidth - commandWindow.Width) / 2;
            commandWindow.Y = GalmelioEdit.GameWindowHeight - commandWindow.Height - 32;
            Graphics.Transition(20);
        }

        public override void Dispose()
        {
            commandWindow.Dispose();
        }

        public override void Update()
        {
            Pointer.RefreshMouse();
            commandWindow.Update();
            if (!CustomInput.Action)
                return;
            InGame.System.SoundPlay(InData.System.DecisionSoundEffect);
            switch (commandWindow.Index)
            {
                case 0:
                    // The title song is stopped first so that it does not carry over once NewGame
                    // starts the map's song.
                    InGame.System.SongStop();
                    InGame.NewGame();
                    Main.Scene = new SceneMap();
                    break;
                case 1:
                    Main.Scene = new SceneLoad();
                    break;
                case 2:
                    Main.Scene = new SceneKeys();
                    break;
            }
        }
    }
}
