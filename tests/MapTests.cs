/*
 * Plays the start map through the Play helpers and checks path finding, the pointer's icon and
 * where clicks send the player. Each test begins with Play.NewGame, because the map, player,
 * pointer and mouse are static and carry over from earlier tests.
 */
using Microsoft.Xna.Framework;
using Galmelio.Run;
using Galmelio.Play.Data;
using Galmelio.Play.Rpg.Game;
using Galmelio.Play.Rpg.Scene;
using Galmelio.Play.Rpg.Utils;
using Xunit;

public class MapTests
{
    [Fact]
    public void PathFinderGoesAroundTheWall()
    {
        Play.NewGame();
        MoveRoute route = PathFinder.CreatePath(496, 256, InGame.Player);
        InGame.Player.ForceMoveRoute(route);
        // Runs one Update per route command, plus one more, before the end position is read.
        for (int i = 0; i <= route.List.Length; i++) InGame.Player.Update();
        Assert.Equal(new[] { 496, 256 }, new[] { InGame.Player.X, InGame.Player.Y });

        // Inside the wall: no way there, only the turn toward the cursor.
        Assert.Single(PathFinder.CreatePath(336, 128, InGame.Player).List);

        // Open floor between: 7 steps across and 63 up, then the turn.
        InGame.Player.Moveto(224, 332);
        // The 7 and 63 match offsets of 28 and 252 pixels at 4 pixels a step.
        Assert.Equal(71, PathFinder.CreatePath(252, 80, InGame.Player).List.Length);
    }

    /// <summary>
    /// Compares the pointer sprite's source rectangle with the one CacheIcon lists for the name, so
    /// this checks which icon frame is shown.
    /// </summary>
    static void AssertCursor(string icon, int x, int y)
    {
        Play.Hover(x, y);
        Assert.Equal(CacheIcon.Load(icon), Pointer.gameMouse.SourceRect);
    }

    [Fact]
    public void CursorShowsWhatIsUnderIt()
    {
        Play.NewGame();
        AssertCursor("Accessory", 300, 300);
        AssertCursor("Checked", 336, 100);
        AssertCursor("down_arrow", 144, 120);
        AssertCursor("Attack", 272, 250);
        AssertCursor("down_arrow", 496, 150);
        // The same spot shows down_arrow until this character is engaged and Attack after, so the
        // icon follows the character's state.
        InGame.Map.AbsNpcs[1].IsEngaged = true;
        AssertCursor("Attack", 496, 150);

        // Moved sideways only, half a window right of the player.
        Play.Hover(300, 256);
        Play.Hover(464, 256);
        Assert.True(Pointer.IsActive);
        // 464 minus the player's 144 is 320 pixels, half of the 640-pixel window width.
        Assert.Equal(0.5f, Pointer.DistanceToPlayer);
    }

    [Fact]
    public void ClickWalksToTheFloor()
    {
        Play.NewGame();
        Play.Click(300, 300);
        Play.FramesUntil(() => InGame.Player.X == 300 && InGame.Player.Y == 300);
        Assert.Equal(new[] { 300, 300 }, new[] { InGame.Player.X, InGame.Player.Y });
    }

    [Fact]
    public void ClickOnTheTalkerWalksThereAndStartsIt()
    {
        Play.NewGame();
        // LastMessage is static, so it is cleared and the wait can end only on a message shown in
        // this test.
        GamerServices.LastMessage = null;
        Play.Click(144, 120);
        Play.FramesUntil(() => GamerServices.LastMessage != null);
        Assert.Equal(InGame.Map.Events[1].Text, GamerServices.LastMessage);
        Assert.True(InGame.Player.IsCollidingWithEventRange(InGame.Map.Events[1], 24, 24, true));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ClickOnTheEnemyStrikes(bool left)
    {
        Play.NewGame();
        // Turning first means the asserted direction comes from the click; the theory runs this
        // for both buttons.
        InGame.Player.TurnLeft();
        Play.Click(272, 250, left);
        Play.Frame();
        Assert.True(InGame.Player.IsStriking);
        Assert.Equal(6, InGame.Player.Dir);
    }
}
