/*
 * Redeem-code scene: the player builds a code of up to ten characters with the on-screen keyboard
 * of WindowNameInput, shown in WindowKeyEdit, and CheckRedeemCode turns it into a reward. Codes
 * starting with GGI or NEO encode an item or weapon id by summing letter positions after the
 * prefix. Any other text must match one of a fixed set of words, each of which grants a map spot,
 * a skill for the first actor or gold, guarded against being redeemed twice. Update handles the
 * Ok, Out and Del keys, appends any other key, and checks the code automatically when the tenth
 * character arrives.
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
    public class SceneRedeem : SceneBase
    {
        private WindowNameInput inputWindow;
        private WindowKeyEdit editWindow;

        public override void LoadSceneContent()
        {
            // The 10 matches the length at which Update checks the code and closes the scene.
            editWindow = new WindowKeyEdit(10);
            editWindow.X = 0;
            editWindow.Y = 0;

            inputWindow = new WindowNameInput();

            editWindow.Contents.DrawText(0, 0, editWindow.Width, 32, "Enter Redeem Code");
            // Help text goes to the right of the keyboard grid, at its width plus 32, one line
            // every 32 pixels.
            inputWindow.Contents.DrawText(inputWindow.Width + 32, 0, 256, 32, "To get codes : Facebook The Fall of gods");
            inputWindow.Contents.DrawText(inputWindow.Width + 32, 32, 256, 32, "or www.gamestudio.example/contact");
            inputWindow.Contents.DrawText(inputWindow.Width + 32, 64, 256, 32, "There are codes to unlock areas, get spells and many more");
            inputWindow.Contents.DrawText(inputWindow.Width + 32, 96, 256, 32, "Feel free to swap them with friends");

            Graphics.Transition(20);
        }

        public override void Dispose()
        {

            editWindow.Dispose();
            inputWindow.Dispose();
        }

        private void CheckRedeemCode(string code)
        {
            // Running total that becomes the item or weapon id for prefixed codes.
            int id = 0;

            if(code.Length > 3) // codes need a prefix and at least one more character
            {
                // Item GIFT CODE starts
                if(code.ToUpper().StartsWith("GGI"))
                {
                    // After uppercasing, each letter adds its alphabet position (A = 1); for
                    // example, GGIBC gives id 2 + 3 = 5.
                    foreach (var c in code.ToUpper().Remove(0,3).ToCharArray())
                    {
                        id += (c - 64);
                    }

                    // An id past the end of the item table is rejected as a wrong code.
                    if (id >= InData.Items.Length)
                    {
                        GamerServices.ShowMessage("Redeem code", "Wrong Code");
                        return;
                    }

                    // The party may hold only one copy from a code; owning any of that item blocks
                    // it.
                    if (InGame.Party.ItemNumber(id) > 0)
                    {
                        GamerServices.ShowMessage("Redeem code", "You already have that item");
                        return;
                    }

                    InGame.Party.GainItem(id, 1);
                    GamerServices.ShowMessage("Redeem code", "You gain the " + InData.Items[id].Name);
                    return;
                }// end item

                // Weapon GIFT CODE starts
                if (code.ToUpper().StartsWith("NEO"))
                {
                    foreach (var c in code.ToUpper().Remove(0, 3).ToCharArray())
                    {
                        id += (c - 64);
                    }

                    // An id past the end of the weapon table is rejected as a wrong code.
                    if (id >= InData.Weapons.Length)
                    {
                        GamerServices.ShowMessage("Redeem code", "Wrong Code");
                        return;
                    }

                    if (InGame.Party.WeaponNumber(id) > 0)
                    {
                        GamerServices.ShowMessage("Redeem code", "You already have that weapon");
                        return;
                    }

                    InGame.Party.GainWeapon(id, 1);
                    GamerServices.ShowMessage("Redeem code", "You gain the " + InData.Weapons[id].Name);
                    return;
                }// end weapon
            }
            
            // Reached by short codes and by longer codes without either prefix; matching ignores
            // case because of ToUpper.
            switch (code.ToUpper())
            {
                case "IAMAFAN":
                    // The switch marks the code as used, so redeeming it again does not add a
                    // second spot.
                    if(InGame.Switches.Arr[43] == true)
                    {
                        GamerServices.ShowMessage("Redeem code", "Already unlocked");
                        return;
                    }
                    InGame.Switches.Arr[43] = true;
                    InGame.Party.Spots.Add(new MapSpot(13, 49, 85, 131));
                    GamerServices.ShowMessage("Redeem code", "Hidden Spot unlocked - Go into the Sacred lake");
                    break;
                case "TFOGPOWA":
                    if (InGame.Switches.Arr[42] == true)
                    {
                        GamerServices.ShowMessage("Redeem code", "Already unlocked");
                        return;
                    }
                    InGame.Switches.Arr[42] = true;
                    InGame.Party.Spots.Add(new MapSpot(22, 151, 76, 131));
                    GamerServices.ShowMessage("Redeem code", "Hidden Spot unlocked - Go to invisible the Girl in Wessar");
                    break;
                case "FIVESTARS":
                    // Skill codes check and teach only the first actor in the party.
                    if (InGame.Party.Actors[0].Skills.Contains(8) == true)
                    {
                        GamerServices.ShowMessage("Redeem code", "The Breathe Spell is already learned");
                        return;
                    }
                    InGame.Party.Actors[0].LearnSkill(8);
                    GamerServices.ShowMessage("Redeem code", "You learn the Breathe Spell!");
                    break;

                case "ILOVEMUSE":
                    if (InGame.Party.Actors[0].Skills.Contains(21) == true)
                    {
                        GamerServices.ShowMessage("Redeem code", "The Cross Spell is already learned");
                        return;
                    }
                    InGame.Party.Actors[0].LearnSkill(21);
                    GamerServices.ShowMessage("Redeem code", "You learn the Cross Spell! Cast this spell to be transferred to a hidden area");
                    break;

                case "KAUTKQPB":
                    if (InGame.Switches.Arr[40] == true)
                    {
                        GamerServices.ShowMessage("Redeem code", "Already unlocked");
                        return;
                    }
                    InGame.Switches.Arr[40] = true;
                    InGame.Party.Spots.Add(new MapSpot(26, 116, 102, 30));
                    GamerServices.ShowMessage("Redeem code", "Go to Taril-The-Funk shop with the Crystal to get a Level-Up");
                    break;

                case "GOLDLOVER":
                    // The switch marks the code as used, so the gold can be granted only once.
                    if (InGame.Switches.Arr[41] == true)
                    {
                        GamerServices.ShowMessage("Redeem code", "Already unlocked");
                        return;
                    }
                    InGame.Switches.Arr[41] = true;
                    // Sets the gold to 999 rather than adding to it.
                    InGame.Party.Gold = 999;
                    GamerServices.ShowMessage("Redeem code", "You have now 999 ecus");
                    break;

                default:
                    GamerServices.ShowMessage("Redeem code", "Wrong Code");
                    return;
            }
        }

        public override void Update()
        {
            Pointer.RefreshMouse();
            if (CustomInput.Action)
            {
                // Ok checks the code but leaves the scene open, so the player can enter another
                // code.
                if (inputWindow.Character == "Ok")
                {
                    InGame.System.SoundPlay(InData.System.DecisionSoundEffect);
                    this.CheckRedeemCode(editWindow.Name);
                    return;
                }
                else if (inputWindow.Character == "Out")
                {
                    // Out leaves without checking anything.
                    Main.Scene.TerminateFork();
                    return;
                }
                else if (inputWindow.Character == "Del")
                {
                    InGame.System.SoundPlay(InData.System.BuzzerSoundEffect);
                    // Del on an empty code only refreshes the window.
                    if (editWindow.Name.Length > 0)
                    {
                        editWindow.Name = editWindow.Name.Substring(0, editWindow.Name.Length - 1);
                    }
                    editWindow.Refresh();
                    return;
                }
                else
                {
                    editWindow.Name += inputWindow.Character;
                    editWindow.Refresh();
                    // Reaching ten characters checks the code at once and, unlike Ok, also closes
                    // the scene.
                    if (editWindow.Name.Length == 10)
                    {
                        editWindow.Refresh();
                        InGame.System.SoundPlay(InData.System.DecisionSoundEffect);
                        this.CheckRedeemCode(editWindow.Name);
                        Main.Scene.TerminateFork();
                        return;
                    }
                    InGame.System.SoundPlay(InData.System.CursorSoundEffect);
                }
            }
            // The windows update only when no branch above returned, which includes frames where a
            // character was appended without completing the code.
            editWindow.Update();
            inputWindow.Update();
        }
    }
}
