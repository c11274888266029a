namespace Galmelio.Play.Data
{
    // The classes that the content files in Content/Data hold; an array's index is the entry's id.

    public class Skill
    {
        public string Name;
        /// <summary>The skill's kind: 1, 3 and 4 are aimed at a target from a distance.</summary>
        public int IntF;
    }

    public class Weapon
    {
        public string Name;
        /// <summary>0 strikes without facing the target.</summary>
        public int IntPlus;
        public int Animation1Id;
    }

    public class Item
    {
        public string Name;
    }

    public class ActorData
    {
        public int WeaponId;
        public int SkillId;
        public int[] Skills;
    }

    public class SystemData
    {
        public string DecisionSoundEffect;
        public string BuzzerSoundEffect;
        public string CursorSoundEffect;
        public string TitleMusicLoop;
        public int StartMapId;
        /// <summary>The player's start, in map pixels at the feet.</summary>
        public int StartX;
        public int StartY;
        public ActorData FirstActor;
    }

    /// <summary>A map file: rows of tiles ('#' a wall, '.' floor), its song, events and NPCs.</summary>
    public class MapData
    {
        public string Song;
        public string[] Rows;
        public EventData[] Events;
        public NpcData[] Npcs;
    }

    public class EventData
    {
        public short Id;
        public string Name;
        public string Text;
        /// <summary>In map pixels at the feet.</summary>
        public int X;
        public int Y;
        public int Trigger;
        public bool Through;
        public int NpcId = -1;
    }

    public class NpcData
    {
        public bool IsAlly;
    }
}
