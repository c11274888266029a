/*
 * Fades a centred splash picture in and out, then hands over to SceneStart. Each Update moves
 * opacity by fadeStep (4), clamped to 0-255; at 255 the step flips sign, and when opacity falls
 * back to 0 the scene disposes itself and switches.
 */
using Microsoft.Xna.Framework;
using Galmelio.Run;
using Galmelio.Play.Rpg.Game;
using Galmelio.Edit;

namespace Galmelio.Play.Rpg.Scene
{
    public class SceneSplash : SceneBase
    {
        Sprite logo;
        int fadeStep = 4;
        int opacity = 0;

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
            opacity += fadeStep;
            // Clamping turns 252 + 4 into exactly 255 so the peak test below fires; the first
            // frame gives 4, so the zero test only fires on the way down.
            opacity = (int)MathHelper.Clamp(opacity, 0, 255);
            logo.Opacity = (byte)opacity;
            if (logo.Opacity == 255)
            {
                fadeStep = -fadeStep;
            }

            if (opacity == 0)
            {
                Dispose();
                Main.Scene = new SceneStart();
            }
        }
    }
}
