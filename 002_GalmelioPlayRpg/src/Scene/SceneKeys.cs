/*
 * Lets the player rebind the game keys. The list of names moves as a command window, and Action
 * opens a key selector for the chosen name; while the selector is open, only it is updated. Once
 * it reports a key other than Keys.Add, that key goes straight into CustomInput.GameKeys, the key
 * column is redrawn and the selector closes.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Input;
using Galmelio.Run;
using Galmelio.Play.Custom;
using Galmelio.Play.Rpg.Window;

namespace Galmelio.Play.Rpg.Scene
{
    /// <summary>The key bindings: the game keys' names beside the keys bound to them.</summary>
    public class SceneKeys : SceneBase
    {
        private WindowCommand namesWindow;
        private WindowKeys keysWindow;
        private WindowSelectKey selectWindow;

        public override void LoadSceneContent()
        {
            namesWindow = new WindowCommand(160, new List<string> { "Up", "Down", "Left", "Right", "Action", "Cancel", "Redeem" });
            keysWindow = new WindowKeys(160, 0, 160, namesWindow.Height);
            keysWindow.Update();
            Graphics.Transition(20);
        }

        public override void Dispose()
        {
            namesWindow.Dispose();
            keysWindow.Dispose();
            if (selectWindow != null) selectWindow.Dispose();
        }

        public override void Update()
        {
            if (selectWindow != null)
            {
                selectWindow.Update();
                // Keys.Add is read as no key chosen yet, so the selector stays open.
                if (selectWindow.KeyValue == Keys.Add)
                    return;
                // The rebinding takes effect at once for every reader of CustomInput, and the key
                // column is redrawn before the selector is disposed.
                CustomInput.GameKeys[selectWindow.index] = selectWindow.KeyValue;
                keysWindow.Update();
                selectWindow.Dispose();
                selectWindow = null;
                return;
            }
            namesWindow.Update();
            if (CustomInput.Action)
            {
                // Not updated in this frame, so the key that opened it is not taken.
                selectWindow = new WindowSelectKey(320, 0, 192, 96);
                selectWindow.index = namesWindow.Index;
                selectWindow.Refresh();
            }
            else if (CustomInput.Cancel)
                Main.Scene = new SceneTitle();
        }
    }
}
