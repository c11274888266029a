using System.Collections.Generic;
using Galmelio.Run;
using Galmelio.Play.Data;
using Galmelio.Play.Rpg.Resources;

namespace Galmelio.Play.Rpg.Game
{
    public class GameMap
    {
        public int MapId;
        /// <summary>The display's offset on the map, in pixels.</summary>
        public int DisplayX, DisplayY;
        /// <summary>Indexed by event id.</summary>
        public Dictionary<int, GameEvent> Events = new Dictionary<int, GameEvent>();
        public List<short> EventKeysToUpdate = new List<short>();
        /// <summary>Indexed by npcId.</summary>
        public AbsNpc[] AbsNpcs = new AbsNpc[0];
        string song;

        /// <summary>Reads Map(id as 000).xml: its tiles, song, events and NPCs.</summary>
        public void Setup(int id)
        {
            MapData data = Cache.LoadFile<MapData>("Data/", "Map" + id.ToString("000"));
            MapId = id;
            DisplayX = DisplayY = 0;
            song = data.Song;
            TileManager.Rows = data.Rows;
            Events.Clear();
            EventKeysToUpdate.Clear();
            foreach (EventData ev in data.Events)
            {
                Events[ev.Id] = new GameEvent(ev);
                EventKeysToUpdate.Add(ev.Id);
            }
            AbsNpcs = new AbsNpc[data.Npcs.Length];
            for (int i = 0; i < AbsNpcs.Length; i++)
                AbsNpcs[i] = new AbsNpc { IsAlly = data.Npcs[i].IsAlly };
        }

        /// <summary>Plays the map's song.</summary>
        public void Autoplay() { InGame.System.SongPlay(song); }
    }

    public class AbsNpc
    {
        public bool IsAlly;
        public bool IsEngaged;
    }

    /// <summary>The action battle system: the player's strikes.</summary>
    public class GameAbs
    {
        /// <summary>Starts a strike when a weapon is held and none is running.</summary>
        public void PlayerMeleePreconditions(int weaponId)
        {
            if (weaponId > 0 && !InGame.Player.IsStriking) InGame.Player.Strike();
        }

        /// <summary>Starts a strike when actor 0 has learned the skill and none is running.</summary>
        public void PlayerSkillPreconditions(int skillId)
        {
            if (InGame.Party.Actors[0].Skills.Contains(skillId) && !InGame.Player.IsStriking) InGame.Player.Strike();
        }
    }
}
