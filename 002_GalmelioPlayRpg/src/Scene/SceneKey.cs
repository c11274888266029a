/*
 * Collects a 15-character serial through an on-screen character grid: each Action press appends
 * the chosen character, removes the last one on Del, leaves on Out, or submits on Ok. Submitting,
 * by Ok or by reaching 15 characters, passes the text to Protection.AddSerial and moves to the
 * title scene only when that returns true.
 */
using Galmelio.Edit;
using Galmelio.Run;
using Galmelio.Play.Rpg;
using Galmelio.Play.Rpg.Game;
using Galmelio.Play.Rpg.Window;
using Galmelio.Play.Custom;
using Galmelio.Play.Rpg.Resources;
using Galmelio.Play.Data;
using Galmelio.Play.Rpg.Utils;
using Microsoft.Xna.Framework;


namespace Galmelio.Play.Rpg.Scene
{
	public class SceneKey : SceneBase
	{
		private WindowNameInput inputWindow;
		private WindowKeyEdit editWindow;

		public override void LoadSceneContent()
		{	
			editWindow = new WindowKeyEdit(15);
			editWindow.X = 0;
			editWindow.Y = 0;
			inputWindow = new WindowNameInput();
			Graphics.Transition(20);
		}

		public override void Dispose()
		{
			editWindow.Dispose();
			inputWindow.Dispose();
		}
	
		private void CheckSerial(string serial)
		{
			// On a false result the scene stays open, leaving the typed text in place for editing.
			if(Protection.AddSerial(editWindow.Name)) 
				Main.Scene = new SceneTitle();
		}

		public override void Update()
		{
			Pointer.RefreshMouse();
	
			if (CustomInput.Action)
			{
				// Confirm
				if (inputWindow.Character == "Ok")
				{
					InGame.System.SoundPlay(InData.System.DecisionSoundEffect);
					CheckSerial(editWindow.Name);
				}

				// Exit
				else if (inputWindow.Character == "Out")
					Main.Scene = new SceneTitle();
				
				// Delete
				else if (inputWindow.Character == "Del")
				{
					InGame.System.SoundPlay(InData.System.BuzzerSoundEffect);
					// The length guard keeps Substring from throwing when Del is pressed on empty
					// text.
					if (editWindow.Name.Length > 0)
						editWindow.Name = editWindow.Name.Substring(0, editWindow.Name.Length - 1);
					editWindow.Refresh();
				}

				// Character are processed
				else
				{
					editWindow.Name = editWindow.Name + inputWindow.Character;
					editWindow.Refresh();
					// The fifteenth character submits at once and returns before the windows
					// update.
					if (editWindow.Name.Length == 15)
					{
						editWindow.Refresh();
						InGame.System.SoundPlay(InData.System.DecisionSoundEffect);
						CheckSerial(editWindow.Name);
						return;
					}
					else
						InGame.System.SoundPlay(InData.System.CursorSoundEffect);
				}
			}
			editWindow.Update();
			inputWindow.Update();
		}
 	}
}
