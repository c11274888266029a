/*
 * Holds the game's loaded data and its live state as static fields that every scene shares. InData
 * must be loaded before NewGame, since the party sizes its item and weapon counts from it. NewGame
 * then replaces the party, switches, temp, map and player but keeps System, so the music and mouse
 * options survive a new game.
 */
using System.Collections.Generic;
using Galmelio.Run;
using Galmelio.Play.Data;

namespace Galmelio.Play.Rpg.Game
{
    /// <summary>The data of the game, loaded from Content/Data.</summary>
    public static class InData
    {
        public static Skill[] Skills;
        public static Weapon[] Weapons;
        public static Item[] Items;
        public static SystemData System;

        public static void Load()
        {
            Skills = Cache.LoadFile<Skill[]>("Data/", "skills");
            Weapons = Cache.LoadFile<Weapon[]>("Data/", "weapons");
            Items = Cache.LoadFile<Item[]>("Data/", "items");
            System = Cache.LoadFile<SystemData>("Data/", "system");
        }
    }

    /// <summary>The state of the game being played.</summary>
    public static class InGame
    {
        public static GameSystem System = new GameSystem();
        public static GameTemp Temp = new GameTemp();
        public static GameAbs Abs = new GameAbs();
        public static GameSwitches Switches = new GameSwitches();
        public static GamePlayer Player = new GamePlayer();
        public static GameMap Map = new GameMap();
        public static GameParty Party = new GameParty();
        public static bool IsCinematic;
        public static bool SwitchNonDiagonalMovement;
        public static bool AutoRefill;

        /// <summary>Fresh objects from the start values in system.xml, on the start map.</summary>
        public static void NewGame()
        {
            Temp = new GameTemp();
            Switches = new GameSwitches();
            Party = new GameParty();
            ActorData first = InData.System.FirstActor;
            GameActor actor = new GameActor { WeaponId = first.WeaponId, SkillId = first.SkillId };
            actor.Skills.AddRange(first.Skills);
            Party.Actors.Add(actor);
            // This must run after InData.Load, because it grows Items and Weapons to the loaded
            // counts.
            Party.Refresh();
            Map = new GameMap();
            // Setup fills TileManager.Rows, which Center needs for the map's size, so Setup has to
            // run before the player is centred.
            Map.Setup(InData.System.StartMapId);
            Player = new GamePlayer();
            Player.Moveto(InData.System.StartX, InData.System.StartY);
            Player.Center(Player.X, Player.Y);
            // The start map's song plays only if music is on.
            Map.Autoplay();
        }
    }

    public class GameSystem
    {
        public bool IsMouseOn = true;
        public bool IsMusicOn = true;
        /// <summary>The step in pixels for each move speed.</summary>
        public int[] Speed = { 0, 1, 2, 3, 4, 6, 8 };

        public void SoundPlay(string name) { Audio.SoundEffectPlay(name); }

        /// <summary>Plays only while music is on.</summary>
        public void SongPlay(string name)
        {
            if (IsMusicOn) Audio.SongPlay(name);
        }

        public void SongStop() { Audio.SongStop(); }
    }

    public class GameTemp
    {
        /// <summary>Stays null: no ring menu exists.</summary>
        public object RingMenu;
        public bool IsMessageWindowShowing;
        /// <summary>
        /// The save slot, 1 to 4, that Storage.StartLoading reads.
        /// </summary>
        public int LastFileIndex;
    }

    public class GameSwitches
    {
        /// <summary>
        /// Holds 100 switches; loading a save replaces the whole array with the saved one.
        /// </summary>
        public bool[] Arr = new bool[100];
    }
}
