/*
 * Starts the engine's frame loop with the splash scene as the first scene.
 */
using Galmelio.Play.Rpg.Scene;

namespace Galmelio.Play.Rpg
{
    static class Program
    {
        static void Main()
        {
            Galmelio.Run.Main.Run(new SceneSplash());
        }
    }
}
