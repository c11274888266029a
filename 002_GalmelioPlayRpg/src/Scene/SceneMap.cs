/*
 * Shows the map. Each frame the player moves, the pointer is read and every character's blank
 * sprite is placed over its collision box. Sprites are made only at load, for the player and for
 * the events on the map at that time. A click on the option menu or the Redeem key starts a fork,
 * and while the fork is set, Main updates it instead of this scene.
 */
using System.Collections.Generic;
using Galmelio.Edit;
using Galmelio.Run;
using Galmelio.Play.Custom;
using Galmelio.Play.Rpg.Game;

namespace Galmelio.Play.Rpg.Scene
{
    /// <summary>The map: the player and the events as blank sprites, the menu bar, the player and the cursor.</summary>
    public class SceneMap : SceneBase
    {
        private readonly Dictionary<GameCharacter, Sprite> sprites = new Dictionary<GameCharacter, Sprite>();
        private Sprite menuBar;

        public override void LoadSceneContent()
        {
            AddSprite(InGame.Player);
            foreach (GameEvent ev in InGame.Map.Events.Values)
                AddSprite(ev);
            menuBar = new Sprite { Bitmap = new Bitmap(240, 48), X = GalmelioEdit.GameWindowWidth - 240, Z = 1000 };
            UpdateSprites();
        }

        private void AddSprite(GameCharacter character)
        {
            sprites[character] = new Sprite { Bitmap = new Bitmap(character.CollisionWidth, character.CollisionHeight), Z = 100 };
        }

        private void UpdateSprites()
        {
            foreach (KeyValuePair<GameCharacter, Sprite> pair in sprites)
            {
                // The top left is the feet less half the width and the full height, matching Box:
                // a 24-pixel player at screen 100, 200 is drawn at 88, 176.
                pair.Value.X = pair.Key.ScreenX - pair.Key.CollisionWidth / 2;
                pair.Value.Y = pair.Key.ScreenY - pair.Key.CollisionHeight;
            }
        }

        public override void Dispose()
        {
            foreach (Sprite sprite in sprites.Values)
                sprite.Dispose();
            menuBar.Dispose();
        }

        public override void Update()
        {
            InGame.Player.Update();
            Pointer.Update();
            UpdateSprites();
            if (Pointer.IsLeftTriggered && Pointer.IsCollidingWithOptionMenu)
                StartFork(new SceneGameOptions());
            else if (CustomInput.Redeem)
                StartFork(new SceneRedeem());
        }
    }
}
