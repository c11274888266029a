/*
 * Moves characters on the map in pixel steps, with box collision against wall tiles and solid
 * events. Step turns the character, takes its step size from InGame.System.Speed and moves only
 * where IsPassable allows, while Update plays a forced route one command per call. The player
 * walks by the game keys, counts down strikes and recentres the display every frame. Events are
 * built from the map's EventData.
 */
using Microsoft.Xna.Framework;
using Galmelio.Edit;
using Galmelio.Run;
using Galmelio.Play.Custom;
using Galmelio.Play.Data;
using Galmelio.Play.Rpg.Resources;

namespace Galmelio.Play.Rpg.Game
{
    /// <summary>A thing on the map, placed in map pixels at its feet (bottom centre).</summary>
    public class GameCharacter
    {
        public int X, Y;
        /// <summary>2 down, 4 left, 6 right, 8 up.</summary>
        public int Dir = 2;
        public int MoveSpeed = 4;
        public int CollisionWidth = TileManager.TileSize;
        public int CollisionHeight = TileManager.TileSize;
        public bool Through;
        protected MoveRoute route;
        int routeIndex;

        public int ScreenX { get { return X - InGame.Map.DisplayX; } }
        public int ScreenY { get { return Y - InGame.Map.DisplayY; } }

        /// <summary>
        /// The box hangs up from the feet: at 100, 200 a 32 square spans 84 to 116 across and 168
        /// to 200 down, and the player's 24 square gives 88, 176, 24, 24.
        /// </summary>
        public Rectangle Box(int x, int y)
        {
            return new Rectangle(x - CollisionWidth / 2, y - CollisionHeight, CollisionWidth, CollisionHeight);
        }

        /// <summary>Its box at x, y stays on passable tiles and meets no event that is not Through.</summary>
        public bool IsPassable(int x, int y, int dir, bool flag)
        {
            Rectangle box = Box(x, y);
            // Map bounds and wall tiles are checked first; then every map event other than this
            // one that is not Through blocks, whatever this character's own Through is.
            if (!TileManager.MapCollision(box)) return false;
            foreach (GameEvent ev in InGame.Map.Events.Values)
                if (ev != this && !ev.Through && ev.Box(ev.X, ev.Y).Intersects(box)) return false;
            return true;
        }

        public void Moveto(int x, int y)
        {
            X = x;
            Y = y;
        }

        public void TurnDown() { Dir = 2; }
        public void TurnLeft() { Dir = 4; }
        public void TurnRight() { Dir = 6; }
        public void TurnUp() { Dir = 8; }

        public bool IsFacing(GameCharacter other)
        {
            // Only the facing axis counts: facing down, anything with a greater Y is faced however
            // far aside. Any Dir other than 2, 8 or 4 is treated as right.
            return Dir == 2 ? other.Y > Y : Dir == 8 ? other.Y < Y : Dir == 4 ? other.X < X : other.X > X;
        }

        /// <summary>One step in the direction, when passable; the character turns there either way.</summary>
        protected void Step(int dir)
        {
            Dir = dir;
            int step = InGame.System.Speed[MoveSpeed];
            int x = X + (dir == 4 ? -step : dir == 6 ? step : 0);
            int y = Y + (dir == 8 ? -step : dir == 2 ? step : 0);
            // Only one axis changes: at speed 4 facing left, X 100 becomes 96. A blocked step
            // stays put, with no partial move up to the wall.
            if (IsPassable(x, y, dir, false)) Moveto(x, y);
        }

        public void ForceMoveRoute(MoveRoute moveRoute)
        {
            route = moveRoute;
            routeIndex = 0;
        }

        public void EndForceMoveroute() { route = null; }

        static readonly int[] Directions = { 2, 4, 6, 8 };

        /// <summary>Runs a forced route one command a frame: 101 to 104 step, 16 to 19 turn, 0 ends.</summary>
        public virtual void Update()
        {
            if (route == null) return;
            // Running past the end clears the route on the next call, so a finished route still
            // takes one extra frame.
            if (routeIndex >= route.List.Length)
            {
                EndForceMoveroute();
                return;
            }
            int code = route.List[routeIndex++].Code;
            // Codes pick from Directions by offset: 103 is Directions[2], a step right, and 18
            // turns right. Any other code does nothing but still uses up the frame.
            if (code >= 101 && code <= 104) Step(Directions[code - 101]);
            else if (code >= 16 && code <= 19) Dir = Directions[code - 16];
            else if (code == 0) EndForceMoveroute();
        }
    }

    public class GamePlayer : GameCharacter
    {
        /// <summary>
        /// Each Update takes one from the count, so a strike lasts 16 updates.
        /// </summary>
        const int StrikeFrames = 16;
        int strikeCount;
        public bool Locked;
        public bool IsGameFrozen;
        public int AnimationId;

        public GamePlayer()
        {
            CollisionWidth = GameOptions.GamePlayerWidth;
            CollisionHeight = GameOptions.GamePlayerHeight;
        }

        public bool IsStriking { get { return strikeCount > 0; } }

        public void Strike() { strikeCount = StrikeFrames; }

        /// <summary>Scrolls the display to centre x, y, clamped to the map.</summary>
        public void Center(int x, int y)
        {
            // The display's top left is the point minus the window's centre, kept between 0 and
            // the map size less the window size, so scrolling stops at the map's edges.
            InGame.Map.DisplayX = (int)MathHelper.Clamp(x - GalmelioEdit.GameWindowCenterX, 0, TileManager.Width - GalmelioEdit.GameWindowWidth);
            InGame.Map.DisplayY = (int)MathHelper.Clamp(y - GalmelioEdit.GameWindowCenterY, 0, TileManager.Height - GalmelioEdit.GameWindowHeight);
        }

        /// <summary>A w by h box at the player meets the event's box; with flag true, touching counts.</summary>
        public bool IsCollidingWithEventRange(GameEvent ev, int w, int h, bool flag)
        {
            Rectangle a = new Rectangle(X - w / 2, Y - h, w, h), b = ev.Box(ev.X, ev.Y);
            // Without flag this is Rectangle.Intersects, which needs overlap; with flag, boxes
            // that only share an edge also count. For example, a at X 0 with width 10 and b at X
            // 10 meet only with flag.
            if (!flag) return a.Intersects(b);
            return a.X <= b.X + b.Width && b.X <= a.X + a.Width && a.Y <= b.Y + b.Height && b.Y <= a.Y + a.Height;
        }

        public override void Update()
        {
            if (strikeCount > 0) strikeCount--;
            // A forced route takes over from the keys; either way the display is centred on the
            // player every frame.
            if (route != null) base.Update();
            else if (!Locked && !IsGameFrozen) Walk();
            Center(X, Y);
        }

        /// <summary>Walks with the direction game keys, diagonally unless InGame.SwitchNonDiagonalMovement.</summary>
        void Walk()
        {
            bool left = CustomInput.IsPressed(CustomInput.Left), right = CustomInput.IsPressed(CustomInput.Right);
            bool up = CustomInput.IsPressed(CustomInput.Up), down = CustomInput.IsPressed(CustomInput.Down);
            // Holding both opposite keys cancels that axis. Each axis steps and checks on its own,
            // so a blocked horizontal step still lets the vertical one slide along a wall, and Dir
            // ends on the vertical direction.
            if (left != right) Step(left ? 4 : 6);
            // With non-diagonal movement on, a vertical key counts only when no single horizontal
            // key is held.
            if (up != down && (left == right || !InGame.SwitchNonDiagonalMovement)) Step(up ? 8 : 2);
        }
    }

    public class GameEvent : GameCharacter
    {
        public short Id;
        /// <summary>0 action, 1 touch, 4 parallel.</summary>
        public int Trigger;
        /// <summary>The NPC it is, -1 for none.</summary>
        public int npcId = -1;
        public string Name;
        public string Text;

        public GameEvent(EventData data)
        {
            Id = data.Id;
            Name = data.Name;
            Text = data.Text;
            X = data.X;
            Y = data.Y;
            Trigger = data.Trigger;
            Through = data.Through;
            npcId = data.NpcId;
        }

        public void Start() { GamerServices.ShowMessage(Name, Text); }
    }

    public class MoveRoute
    {
        public bool Repeat;
        public bool Skippable;
        public MoveCommand[] List;
    }

    public class MoveCommand
    {
        public int Code;
    }
}
