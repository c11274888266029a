using System;
using System.IO;
using System.Threading;
using System.Xml.Serialization;
using Galmelio.Play.Rpg.Game;

namespace Galmelio.Play.Custom
{
    public enum ThreadStatus { NOTSTARTED, LOADING, DONE }

    /// <summary>A save file: the map, the player's place, the party, the switches and the options.</summary>
    public class SaveData
    {
        public int MapId, X, Y, Dir;
        public GameParty Party;
        public bool[] Switches;
        public bool SwitchNonDiagonalMovement, AutoRefill, IsMusicOn;
    }

    /// <summary>The save folder: the game keys and the four save slots.</summary>
    public static class Storage
    {
        public static string Folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Galmelio");
        static volatile ThreadStatus status;

        public static ThreadStatus Status { get { return status; } }

        public static string SlotPath(int slot) { return Path.Combine(Folder, "Save" + slot + ".xml"); }

        public static void SaveGameKeys(string game, string key)
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllText(Path.Combine(Folder, game), key);
        }

        /// <summary>True when the file named after the game holds a key.</summary>
        public static bool IsGamePurchased(string game)
        {
            string path = Path.Combine(Folder, game);
            return File.Exists(path) && File.ReadAllText(path).Trim().Length > 0;
        }

        public static class SaveInfo
        {
            /// <summary>Slots 1 to 4: empty, or what they hold.</summary>
            public static string[] Description
            {
                get
                {
                    string[] description = new string[4];
                    for (int i = 0; i < 4; i++)
                        description[i] = "File " + (i + 1) + ": " + (File.Exists(SlotPath(i + 1)) ? "Map " + Read(SlotPath(i + 1)).MapId : "Empty");
                    return description;
                }
            }
        }

        static SaveData Read(string path)
        {
            using (FileStream stream = File.OpenRead(path))
                return (SaveData)new XmlSerializer(typeof(SaveData)).Deserialize(stream);
        }

        /// <summary>Loads slot InGame.Temp.LastFileIndex on a thread; an empty slot plays the buzzer.</summary>
        public static void StartLoading()
        {
            string path = SlotPath(InGame.Temp.LastFileIndex);
            if (!File.Exists(path))
            {
                InGame.System.SoundPlay(InData.System.BuzzerSoundEffect);
                return;
            }
            status = ThreadStatus.LOADING;
            new Thread(() =>
            {
                SaveData save = Read(path);
                InGame.Map = new GameMap { MapId = save.MapId };
                InGame.Player = new GamePlayer { Dir = save.Dir };
                InGame.Player.Moveto(save.X, save.Y);
                InGame.Party = save.Party;
                InGame.Switches.Arr = save.Switches;
                InGame.SwitchNonDiagonalMovement = save.SwitchNonDiagonalMovement;
                InGame.AutoRefill = save.AutoRefill;
                InGame.System.IsMusicOn = save.IsMusicOn;
                status = ThreadStatus.DONE;
            }).Start();
        }

        /// <summary>True once a load is done; taking it sets the status back to NOTSTARTED.</summary>
        public static bool ReadyToTransfer
        {
            get
            {
                if (status != ThreadStatus.DONE) return false;
                status = ThreadStatus.NOTSTARTED;
                return true;
            }
        }
    }
}
