using Microsoft.Xna.Framework;
using Galmelio.Edit;

namespace Galmelio.Play.Rpg.Resources
{
    /// <summary>The map's tiles, 32 pixels square, and the screen's zoom.</summary>
    public static class TileManager
    {
        public const int TileSize = 32;
        public static Vector2 Zoom = new Vector2(1, 1);
        public static Vector2 ZoomCenter = new Vector2(GalmelioEdit.GameWindowCenterX, GalmelioEdit.GameWindowCenterY);
        /// <summary>Rows of tiles: '#' a wall, anything else floor.</summary>
        public static string[] Rows = new string[0];

        public static int Width { get { return Rows.Length == 0 ? 0 : Rows[0].Length * TileSize; } }
        public static int Height { get { return Rows.Length * TileSize; } }

        /// <summary>True when the rectangle lies inside the map on passable tiles only.</summary>
        public static bool MapCollision(Rectangle rect)
        {
            if (rect.X < 0 || rect.Y < 0 || rect.X + rect.Width > Width || rect.Y + rect.Height > Height)
                return false;
            for (int y = rect.Y / TileSize; y <= (rect.Y + rect.Height - 1) / TileSize; y++)
                for (int x = rect.X / TileSize; x <= (rect.X + rect.Width - 1) / TileSize; x++)
                    if (Rows[y][x] == '#') return false;
            return true;
        }
    }
}
