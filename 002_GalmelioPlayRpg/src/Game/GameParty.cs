using System;
using System.Collections.Generic;

namespace Galmelio.Play.Rpg.Game
{
    public class GameParty
    {
        public List<GameActor> Actors = new List<GameActor>();
        /// <summary>Counts held, indexed by item and weapon id.</summary>
        public int[] Items = new int[0];
        public int[] Weapons = new int[0];
        public List<MapSpot> Spots = new List<MapSpot>();
        public int Gold;

        /// <summary>Fits the counts to the loaded data.</summary>
        public void Refresh()
        {
            Array.Resize(ref Items, Math.Max(Items.Length, InData.Items.Length));
            Array.Resize(ref Weapons, Math.Max(Weapons.Length, InData.Weapons.Length));
        }

        public int ItemNumber(int id) { return Items[id]; }

        public void GainItem(int id, int n) { Items[id] += n; }

        public int WeaponNumber(int id) { return Weapons[id]; }

        public void GainWeapon(int id, int n) { Weapons[id] += n; }
    }

    public class GameActor
    {
        public int WeaponId;
        public int SkillId;
        public List<int> Skills = new List<int>();

        public void LearnSkill(int id)
        {
            if (!Skills.Contains(id)) Skills.Add(id);
        }
    }

    /// <summary>A place on a map: map id, x, y and a fourth number, kept as given.</summary>
    public class MapSpot
    {
        public int MapId, X, Y, Value;

        public MapSpot() { }

        public MapSpot(int mapId, int x, int y, int value)
        {
            MapId = mapId; X = x; Y = y; Value = value;
        }
    }
}
