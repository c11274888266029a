/*
 * Drives the menus from the splash through key entry, title, loading, options, redeem codes and
 * key bindings, pressing keys and picking letter-grid cells through Play. It then checks
 * Main.Scene, its Fork and the static game state. Settings and files outlive a test, so the load
 * test deletes its slot file and the key-binding test puts the default keys back.
 */
using System.IO;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Input;
using Galmelio.Run;
using Galmelio.Play.Custom;
using Galmelio.Play.Data;
using Galmelio.Play.Rpg.Game;
using Galmelio.Play.Rpg.Scene;
using Xunit;

public class MenuTests
{
    [Fact]
    public void CacheIconGivesTheFirstListedRectangle()
    {
        CacheIcon.LoadContent();
        Assert.Equal(new Microsoft.Xna.Framework.Rectangle(24, 0, 24, 24), CacheIcon.Load("Accessory"));
        Assert.Equal(new Microsoft.Xna.Framework.Rectangle(48, 0, 24, 24), CacheIcon.Load("Checked"));
        // An unlisted name gives a 1 by 1 rectangle at the origin instead of failing.
        Assert.Equal(new Microsoft.Xna.Framework.Rectangle(0, 0, 1, 1), CacheIcon.Load("Unlisted"));
    }

    [Fact]
    public void SplashGoesThroughStartToTheKeyScreenWithNoKey()
    {
        Play.Start(new SceneSplash());
        Play.FramesUntil(() => !(Main.Scene is SceneSplash));
        Assert.IsType<SceneStart>(Main.Scene);
        // With no purchase recorded, one more frame on the start screen leads to key entry.
        Play.Frame();
        Assert.IsType<SceneKey>(Main.Scene);
    }

    [Fact]
    public void WrongKeyIsRefusedAndOutGoesToTheTitle()
    {
        Assert.False(Protection.IsGamePurchased());
        Play.Start(new SceneKey());
        // Fifteen picks of cell 0 enter a key of A only, which is refused.
        Play.Type("AAAAAAAAAAAAAAA");
        Assert.IsType<SceneKey>(Main.Scene);
        Assert.False(File.Exists(Path.Combine(Storage.Folder, "fog")));
        Assert.False(Protection.IsGamePurchased());
        Play.Choose(28);
        Assert.IsType<SceneTitle>(Main.Scene);
    }

    [Fact]
    public void NewGameStartsOnTheStartMap()
    {
        Play.NewGame();
        Assert.IsType<SceneMap>(Main.Scene);
        Assert.Equal(new[] { 1, 144, 256 }, new[] { InGame.Map.MapId, InGame.Player.X, InGame.Player.Y });
        Assert.Equal("Town", Audio.Song);
    }

    [Fact]
    public void LoadTakesASavedSlotAndNotAnEmptyOne()
    {
        Play.NewGame();
        GameParty party = new GameParty { Gold = 55 };
        party.Actors.Add(new GameActor { WeaponId = 2 });
        bool[] switches = new bool[100];
        switches[7] = true;
        Directory.CreateDirectory(Storage.Folder);
        // The slot is written by hand in the SaveData shape, so loading is checked apart from
        // saving.
        using (FileStream file = File.Create(Storage.SlotPath(2)))
            new XmlSerializer(typeof(SaveData)).Serialize(file, new SaveData { MapId = 1, X = 400, Y = 352, Dir = 4, Party = party, Switches = switches, IsMusicOn = true });

        Play.Start(new SceneLoad());
        // The cursor starts on a slot with no file, where Enter starts no load; one Down then
        // reaches slot 2.
        Play.Press(Keys.Enter);
        Assert.Equal(ThreadStatus.NOTSTARTED, Storage.Status);
        Assert.IsType<SceneLoad>(Main.Scene);

        Play.Press(Keys.Down);
        Play.Press(Keys.Enter);
        Play.FramesUntil(() => Main.Scene is SceneMap);
        Assert.IsType<SceneMap>(Main.Scene);
        // Each value read back is one written above: map 1, position 400,352, direction 4, 55 gold
        // and weapon 2.
        Assert.Equal(new[] { 1, 400, 352, 4, 55, 2 }, new[] { InGame.Map.MapId, InGame.Player.X, InGame.Player.Y, InGame.Player.Dir, InGame.Party.Gold, InGame.Party.Actors[0].WeaponId });
        Assert.True(InGame.Switches.Arr[7]);
        Assert.Equal(4, InGame.Map.Events.Count);
        // Removed so that later load screens find no save.
        File.Delete(Storage.SlotPath(2));
    }

    [Fact]
    public void OptionsFlipTheirSettings()
    {
        Play.NewGame();
        InGame.SwitchNonDiagonalMovement = InGame.AutoRefill = false;
        InGame.System.IsMusicOn = true;
        // A click near the top-right corner of the 640 by 480 window opens the options as a fork
        // over the map.
        Play.Click(620, 20);
        Assert.IsType<SceneGameOptions>(Main.Scene.Fork);

        Play.Press(Keys.Enter);
        Assert.True(InGame.SwitchNonDiagonalMovement);
        Play.Press(Keys.Down);
        Play.Press(Keys.Enter);
        Assert.True(InGame.AutoRefill);
        Play.Press(Keys.Down);
        Play.Press(Keys.Enter);
        Assert.False(InGame.System.IsMusicOn);
        Assert.Null(Audio.Song);
        // Enter on the music row turned it off and stopped the song; a second Enter turns it on
        // with the title loop.
        Play.Press(Keys.Enter);
        Assert.Equal(InData.System.TitleMusicLoop, Audio.Song);
        Play.Press(Keys.Down);
        Play.Press(Keys.Enter);
        Assert.Null(Main.Scene.Fork);

        Play.Frame(Keys.Right, Keys.Down);
        // With non-diagonal movement on, Right and Down together move only 4 pixels right, from
        // 144 to 148; with it off, the same frame moves both ways, to 152,260.
        Assert.Equal(new[] { 148, 256 }, new[] { InGame.Player.X, InGame.Player.Y });
        InGame.SwitchNonDiagonalMovement = false;
        Play.Frame(Keys.Right, Keys.Down);
        Assert.Equal(new[] { 152, 260 }, new[] { InGame.Player.X, InGame.Player.Y });
    }

    /// <summary>
    /// Codes shorter than ten letters are sent with Ok, cell 27, and a ten-letter one is sent as
    /// its last letter is picked. Del, cell 26, then clears up to as many letters as were typed
    /// while the fork stays open.
    /// </summary>
    static void Redeem(string code, string message)
    {
        Play.Type(code);
        if (code.Length < 10) Play.Choose(27);
        Assert.Equal(message, GamerServices.LastMessage);
        for (int i = 0; i < code.Length && Main.Scene.Fork != null; i++) Play.Choose(26);
    }

    [Fact]
    public void RedeemCodesGiveWhatTheySayOnce()
    {
        Play.NewGame();
        Play.Press(Keys.R);
        Assert.IsType<SceneRedeem>(Main.Scene.Fork);
        // Each code pays once; redeeming it again gives a different message.
        Redeem("GGIA", "You gain the Potion");
        Assert.Equal(1, InGame.Party.ItemNumber(1));
        Redeem("GGIA", "You already have that item");
        Redeem("NEOB", "You gain the Axe");
        Assert.Equal(1, InGame.Party.WeaponNumber(2));
        Redeem("GGIZ", "Wrong Code");
        Redeem("GOLDLOVER", "You have now 999 ecus");
        Assert.Equal(999, InGame.Party.Gold);
        Redeem("GOLDLOVER", "Already unlocked");
        // This ten-letter wrong code also closes the redeem fork.
        Redeem("NOSUCHCODE", "Wrong Code");
        Assert.Null(Main.Scene.Fork);
    }

    [Fact]
    public void KeyBindingsBindAFreeKeyAndSwapABoundOne()
    {
        // GameKeys is static, so a copy is kept and restored at the end for the other tests.
        Keys[] defaults = (Keys[])CustomInput.GameKeys.Clone();
        Play.Start(new SceneTitle());
        Play.Press(Keys.Down, 2);
        Play.Press(Keys.Enter);
        Assert.IsType<SceneKeys>(Main.Scene);

        // Six Downs reach binding slot 6, which T fills as a free key.
        Play.Press(Keys.Down, 6);
        Play.Press(Keys.Enter);
        Play.Press(Keys.T);
        Assert.Equal(Keys.T, CustomInput.GameKeys[6]);
        // Binding slot 6 again to Escape, already held by slot 5, swaps the two: slot 5 takes T.
        Play.Press(Keys.Enter);
        Play.Press(Keys.Escape);
        Assert.Equal(new[] { Keys.T, Keys.Escape }, new[] { CustomInput.GameKeys[5], CustomInput.GameKeys[6] });
        Assert.IsType<SceneKeys>(Main.Scene);
        // T, now in Escape's old slot, leaves the key screen for the title.
        Play.Press(Keys.T);
        Assert.IsType<SceneTitle>(Main.Scene);
        CustomInput.GameKeys = defaults;
    }
}
