/*
 * Window that waits for a key press while slot index of CustomInput.GameKeys is being rebound.
 * Refresh shows a prompt and resets KeyValue to its initial Keys.Add. Update looks only at keys
 * triggered this frame; if such a key is already bound in some slot, that slot and slot index
 * exchange bindings with a buzzer sound. The key is then stored in KeyValue and drawn in place of
 * the prompt.
 */
using Microsoft.Xna.Framework.Input;
using Galmelio.Run;
using Galmelio.Play.Rpg.Game;
using Galmelio.Play.Rpg.Window;
using Galmelio.Play.Custom;

namespace Galmelio.Play.Rpg.Scene
{
    public class WindowSelectKey : WindowBase
    {
        public int index;
        public Keys KeyValue = Keys.Add;

        public WindowSelectKey(int x, int y, int w, int h) : base(x, y, w, h)
        {
            Contents = new Bitmap(Width - 32, Height - 32);
            Contents.Font.Size = 14;
        }

        public void Refresh()
        {
            Contents.Clear();
            Contents.DrawText("Hit Key", 1);
            KeyValue = Keys.Add;
        }

        public void Update()
        {
            KeyboardState kState = Keyboard.GetState();

            Keys[] pressedKeys = kState.GetPressedKeys();

            // With no keys down, nothing is changed and the prompt stays.
            if (pressedKeys == null || pressedKeys.Length == 0)
                return;

            foreach(var k in pressedKeys)
            {
                if (Input.IsTriggered(k))
                {
                    for(int i = 0; i < CustomInput.GameKeys.Length; i++)
                    {
                        if(k == CustomInput.GameKeys[i])
                        {
                            InGame.System.SoundPlay(InData.System.BuzzerSoundEffect);
                            Keys tempKey;
                            // Example: with index 0 and the pressed key in slot 3, slots 0 and 3
                            // trade their keys.
                            tempKey = CustomInput.GameKeys[index];
                            CustomInput.GameKeys[index]= CustomInput.GameKeys[i];
                            CustomInput.GameKeys[i] = tempKey;
                            break;
                        }
                    }
                    
                    KeyValue = k;
                    InGame.System.SoundPlay(InData.System.DecisionSoundEffect);
                    Contents.ClearTexts();
                    Contents.DrawText(k.ToString(), 1);
                }
            }
        }
    }
}
