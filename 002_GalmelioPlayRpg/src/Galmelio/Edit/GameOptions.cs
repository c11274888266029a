namespace Galmelio.Edit
{
    public static class GameOptions
    {
        /// <summary>The player's collision box, in pixels.</summary>
        public const int GamePlayerWidth = 24;
        public const int GamePlayerHeight = 24;
    }
}
