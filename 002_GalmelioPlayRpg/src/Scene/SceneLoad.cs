/*
 * Load-game scene that lists four save-slot descriptions plus Back in a centred command window.
 * Update switches between two modes by Storage.Status. While loading has not started it handles
 * menu input, where picking a slot records the slot number and starts loading. After that it polls
 * Storage.ReadyToTransfer each frame and, once ready, CommandContinue rebuilds map, player and
 * party state and moves to SceneMap. Back or cancel returns to the title scene.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galmelio.Run;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Galmelio.Edit;
using Galmelio.Play.Rpg;
using Galmelio.Play.Custom;
using Galmelio.Play.Rpg.Game;
using Galmelio.Play.Rpg.Window;

namespace Galmelio.Play.Rpg.Scene
{
    public class SceneLoad : SceneBase
    {
        private WindowCommand commandWindow;

        public override void LoadSceneContent()
        {
            Pointer.RefreshMouse();
            List<String> commands = new List<string>();

            // Description entries 0-3 become menu rows 0-3, so row 4 is Back.
            commands.Add(Storage.SaveInfo.Description[0].ToString());
            commands.Add(Storage.SaveInfo.Description[1].ToString());
            commands.Add(Storage.SaveInfo.Description[2].ToString());
            commands.Add(Storage.SaveInfo.Description[3].ToString());
            commands.Add("Back");
            commandWindow = new WindowCommand(256, commands);
            commandWindow.BackOpacity = 255;
            // Centres horizontally; for example, a 640-pixel game window and a 256-pixel-wide
            // window give X = 192.
            commandWindow.X = (GalmelioEdit.GameWindowWidth - commandWindow.Width) / 2;
            // Leaves a 32-pixel gap between the window and the bottom of the game window.
            commandWindow.Y = GalmelioEdit.GameWindowHeight - commandWindow.Height - 32;
            commandWindow.Z = 500;
            Graphics.Transition(20);
        }

        private void CommandContinue()
        {
            // Runs after the loaded data is in place: tone and music are reset before map setup,
            // and the player is moved and centred on the loaded coordinates before the party
            // refresh and the scene switch.
            Graphics.Background.Tone = new Tone(0, 0, 0, 0);
            Audio.SongStop();
            InGame.Map.Setup(InGame.Map.MapId);
            InGame.Player.Moveto(InGame.Player.X, InGame.Player.Y);
            InGame.Player.Center(InGame.Player.X, InGame.Player.Y);
            InGame.Party.Refresh();
            InGame.Map.Autoplay();
            Main.Scene = new SceneMap();
        }

        public override void Dispose()
        {
            commandWindow.Dispose();
            Graphics.Freeze();
        }

        private void UpdateGameWindow()
        {
            commandWindow.Update();
            if (CustomInput.Action)
            {
                switch (commandWindow.Index)
                {
                    case 0:
                        // Menu rows 0-3 map to file indexes 1-4; once Storage.Status leaves
                        // NOTSTARTED, Update waits on Storage instead of this menu.
                        InGame.Temp.LastFileIndex = 1;
                        Storage.StartLoading();
                        break;
                    case 1:
                        InGame.Temp.LastFileIndex = 2;
                        Storage.StartLoading();
                        break;
                    case 2:
                        InGame.Temp.LastFileIndex = 3;
                        Storage.StartLoading();
                        break;
                    case 3:
                        InGame.Temp.LastFileIndex = 4;
                        Storage.StartLoading();
                        break;
                    case 4: // Back
                        Main.Scene = new SceneTitle();
                        // Returns at once so the cancel check below is skipped for this frame.
                        return;
                        
                }
            }

            if(CustomInput.Cancel == true)
            {
                Main.Scene = new SceneTitle();
            }
        }

        public override void Update()
        {
            Pointer.RefreshMouse();
            // While loading is running but not ready, nothing else updates, so the menu stops
            // taking input.
            if (Storage.Status != ThreadStatus.NOTSTARTED)
            {
                if (Storage.ReadyToTransfer)
                {
                    CommandContinue();
                }
            }
            else
                this.UpdateGameWindow();
        }
    }
}
