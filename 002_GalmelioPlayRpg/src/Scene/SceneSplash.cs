using Microsoft.Xna.Framework;
using Galmelio.Run;
using Galmelio.Play.Rpg.Game;
using Galmelio.Edit;

namespace Galmelio.Play.Rpg.Scene
{
    public class SceneSplash : SceneBase
    {
        Sprite logo;
        int counter = 4;
        int count = 0;

        public override void LoadSceneContent()
        {
            logo = new Sprite();
            logo.Bitmap = Cache.Picture("Splash");
            logo.Center();
            logo.X = GalmelioEdit.GameWindowWidth / 2;
            logo.Y = GalmelioEdit.GameWindowHeight / 2;
            logo.Z = 500;
            logo.Opacity = 0;
        }

        public override void Dispose()
        {
            logo.Dispose();
            Graphics.Freeze();
        }

        public override void Update()
        {
            count += counter;
            count = (int)MathHelper.Clamp(count, 0, 255);
            logo.Opacity = (byte)count;
            if (logo.Opacity == 255)
            {
                counter = -counter;
            }

            if (count == 0)
            {
                Dispose();
                Main.Scene = new SceneStart();
            }
        }
    }
}
