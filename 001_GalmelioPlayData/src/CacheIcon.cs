using Galmelio.Run;
using Microsoft.Xna.Framework;

namespace Galmelio.Play.Data
{
    public static class CacheIcon
    {
        public static Bitmap Icons;
        static CachedIcons[] list;

        public static void LoadContent()
        {
            Icons = Cache.Icon("IconAll");
            list = Cache.LoadFile<CachedIcons[]>("Data/", "icons");
        }

        /// <summary>
        /// Linear search by exact, case-sensitive name; LoadContent must run first, or list is
        /// still null when iterated.
        /// </summary>
        public static Rectangle Load(string name)
        {
            foreach (CachedIcons icon in list)
            {
                // The first match wins and yields a fixed 24x24 cell at that entry's X and Y.
                if (icon.Name == name) return new Rectangle(icon.X, icon.Y, 24, 24);
            }
            // An unknown name yields a 1x1 rectangle at the origin.
            return new Rectangle(0, 0, 1, 1);
        }
    }

    public struct CachedIcons
    {
        public int X;
        public int Y;
        public string Name;
    }
}
