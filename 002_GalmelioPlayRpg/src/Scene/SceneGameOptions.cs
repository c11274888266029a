/*
 * Shows a centered command window with three toggle rows and an Exit row, built from the current
 * diagonal-movement, auto-refill and music settings. Update dispatches on the text of the selected
 * row. Picking a toggle swaps the label to its counterpart, flips the matching setting and redraws
 * the window, so each label keeps matching the state it was built from. Cancel or Exit leaves
 * through Main.Scene.TerminateFork.
 */
using System;
using System.Collections.Generic;
using Galmelio.Edit;
using Galmelio.Run;
using Galmelio.Play.Rpg;
using Galmelio.Play.Rpg.Window;
using Galmelio.Play.Custom;
using Galmelio.Play.Data;
using Galmelio.Play.Rpg.Game;
using Galmelio.Play.Rpg.Utils;
using Microsoft.Xna.Framework;

namespace Galmelio.Play.Rpg.Scene
{
	public class SceneGameOptions : SceneBase
	{
		/// <summary>
		/// Each label also serves as the switch key in Update, so every label string must differ;
		/// the ON or OFF in a constant's name follows the flag, e.g. SwitchNonDiagonalMovement true
		/// shows the text of NONDIAG_MOVE_ON.
		/// </summary>
		private const string NONDIAG_MOVE_ON = "Diagonal Movement is Off";
		private const string NONDIAG_MOVE_OFF = "Diagonal Movement is On";
        private const string REFILL_ON = "Auto Refill the Gauges On";
        private const string REFILL_OFF = "Auto Refill the Gauges Off";
		private const string MUSIC_ON = "Music is On";
		private const string MUSIC_OFF = "Music is Off";
		private const string EXIT = "Exit";

		private WindowCommand commandWindow;
		public override void LoadSceneContent()
		{
            List<string> commands = new List<string>();
            if (InGame.SwitchNonDiagonalMovement)
                commands.Add(NONDIAG_MOVE_ON);
            else
                commands.Add(NONDIAG_MOVE_OFF);

            if (InGame.AutoRefill)
				commands.Add(REFILL_ON);
			else
				commands.Add(REFILL_OFF);

            if (InGame.System.IsMusicOn)
				commands.Add(MUSIC_ON);
			else
				commands.Add(MUSIC_OFF);
			commands.Add(EXIT);
			commandWindow = new WindowCommand(Graphics.Foreground, 424, commands);
			// Centering reads the window's own Width and Height, so it can only happen after the
			// window has been built from the command list.
			commandWindow.X = GalmelioEdit.GameWindowCenterX - commandWindow.Width / 2;
			commandWindow.Y = GalmelioEdit.GameWindowCenterY - commandWindow.Height / 2;
			commandWindow.Z = 9999;
		}
		
		public override void Dispose()
		{
			commandWindow.Dispose();
		}

		public override void Update()
		{
			commandWindow.Update();
			if (CustomInput.Cancel)
			{
				InGame.System.SoundPlay(InData.System.BuzzerSoundEffect);
				Main.Scene.TerminateFork();
			}

			// Refreshes the cursor's stored last position and sprite so mouse state keeps
			// advancing while this window has focus.
			Pointer.RefreshMouse();

			if (CustomInput.Action)
			{
				InGame.System.SoundPlay(InData.System.DecisionSoundEffect);

				switch (commandWindow.Commands[commandWindow.Index])
				{
                    case NONDIAG_MOVE_OFF:
                        commandWindow.Commands[commandWindow.Index] = NONDIAG_MOVE_ON;
                        // The flag is flipped by negation rather than set to a fixed value, which
                        // relies on the label and the flag having stayed in step since
                        // LoadSceneContent.
                        InGame.SwitchNonDiagonalMovement = !InGame.SwitchNonDiagonalMovement;
                        commandWindow.Refresh();
                        break;
                    case NONDIAG_MOVE_ON:
                        commandWindow.Commands[commandWindow.Index] = NONDIAG_MOVE_OFF;
                        InGame.SwitchNonDiagonalMovement = !InGame.SwitchNonDiagonalMovement;
                        commandWindow.Refresh();
                        break;

                    case REFILL_ON:
                        commandWindow.Commands[commandWindow.Index] = REFILL_OFF;
						InGame.AutoRefill = !InGame.AutoRefill;
						commandWindow.Refresh();
						break;

                    case REFILL_OFF:
                        commandWindow.Commands[commandWindow.Index] = REFILL_ON;
                        InGame.AutoRefill = !InGame.AutoRefill;
                        commandWindow.Refresh();
                        break;

                    case MUSIC_ON:
						commandWindow.Commands[commandWindow.Index] = MUSIC_OFF;
						// Turning music off stops the current song before clearing IsMusicOn;
						// turning it back on plays the title loop rather than resuming the earlier
						// song.
						InGame.System.SongStop();
						InGame.System.IsMusicOn = false;
						commandWindow.Refresh();
						break;

					case MUSIC_OFF:
						commandWindow.Commands[commandWindow.Index] = MUSIC_ON;
						InGame.System.IsMusicOn = true;
						InGame.System.SongPlay(InData.System.TitleMusicLoop);
						commandWindow.Refresh();
						break;

					case EXIT:
						Main.Scene.TerminateFork();
						break;
				}
			}
		}
		public void CommandToTitle()
		{
			InGame.System.SoundPlay(InData.System.DecisionSoundEffect);
			Main.Scene = new SceneTitle();
		}
	}
}
