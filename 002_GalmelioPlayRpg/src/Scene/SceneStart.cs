using Galmelio.Run;
using Galmelio.Play.Custom;
using Galmelio.Play.Data;
using Galmelio.Play.Rpg.Game;

namespace Galmelio.Play.Rpg.Scene
{
    /// <summary>Loads the data, the icons and the cursor, then sends the game through the purchase check.</summary>
    public class SceneStart : SceneBase
    {
        public override void LoadSceneContent()
        {
            InData.Load();
            CacheIcon.LoadContent();
            Pointer.Initialize();
        }

        public override void Update()
        {
            if (Protection.IsGamePurchased())
                Main.Scene = new SceneTitle();
            else
                Main.Scene = new SceneKey();
        }

        public override void Dispose() { }
    }
}
