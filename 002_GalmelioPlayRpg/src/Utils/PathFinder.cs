/*
 * A* search over a grid of step-sized pixel cells that builds a MoveRoute for a character toward a
 * target point. CreatePath snaps start and goal to multiples of the character's movement step and
 * stores the goal in the static XToGo and YToGo, which Square reads for its heuristic, so they
 * must be set before any Square is built. The search expands four neighbours per cell while they
 * stay near the visible screen and are passable for the player. If the goal gets closed, it
 * follows Parent links back to emit one move command per step, and it always ends with a command
 * that turns toward the mouse pointer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galmelio.Edit;
using Galmelio.Play.Rpg.Game;
using Galmelio.Run;

namespace Galmelio.Play.Rpg.Utils
{
    /// <summary>
    /// Search node keyed by Id, which packs X and Y using the game window width as the row length.
    /// </summary>
    class Square
    {
        public int X;
        public int Y;
        public Square Parent;
        /// <summary>
        /// GScore is the Manhattan pixel cost from the start, HScore the Manhattan distance to the
        /// goal, and FScore their sum.
        /// </summary>
        public int GScore;
        public int HScore;
        public int FScore;
        

        public Square(int x, int y, Square parent)
        {
            X = x;
            Y = y;
            Parent = parent;
            // Starting at int.MaxValue makes the first CalculateScore with a parent always accept
            // that parent.
            GScore = int.MaxValue;
            CalculateScore(parent);
        }

        public int Id
        {
            get { return X + (Y * GalmelioEdit.GameWindowWidth); }
        }

        public void CalculateScore(Square parent)
        {
            if (parent == null)
                GScore = 0;
            else
            {
                // Example: parent GScore 64 and a 32-pixel step give 96, which replaces the
                // current cost and parent only if lower, so a later, cheaper neighbour can
                // re-parent an open node.
                int throughParent = parent.GScore + Math.Abs(X - parent.X) + Math.Abs(Y - parent.Y);
                if (GScore > throughParent)
                {
                    GScore = throughParent;
                    Parent = parent;
                }
            }
            HScore = RemainingDistance();
            FScore = GScore + HScore;
        }

        private int RemainingDistance()
        {
            return Math.Abs(X - PathFinder.XToGo) + Math.Abs(Y - PathFinder.YToGo);
        }

        public MoveCommand ToMoveCommand()
        {
            if (Parent == null) return null;

            MoveCommand mc = new MoveCommand();

            // Neighbours differ on one axis only: left of the parent gives 102, right 103, above
            // 104 and below 101.
            if (X < Parent.X) mc.Code = 102;
            else if (X > Parent.X) mc.Code = 103;
            else if (Y < Parent.Y) mc.Code = 104;
            else if (Y > Parent.Y) mc.Code = 101;

            return mc;
        }
    }
    
    static class PathFinder
    {
        public static int XToGo = 0;
        public static int YToGo = 0;

        static bool IsValid(int x, int y)
        {
            // Accepts cells from 32 pixels before the display origin up to one game window beyond
            // it.
            return x > InGame.Map.DisplayX - 32
                && y > InGame.Map.DisplayY - 32
                && x < InGame.Map.DisplayX + GalmelioEdit.GameWindowWidth
                && y < InGame.Map.DisplayY + GalmelioEdit.GameWindowHeight;
        }

        public static MoveRoute CreatePath(int xEnd, int yEnd, GameCharacter selfEvent)
        {
            // Example: with a step of 8, a goal at x = 100 snaps to 96.
            int step = InGame.System.Speed[selfEvent.MoveSpeed];
            XToGo = xEnd / step * step;
            YToGo = yEnd / step * step;

            Dictionary<int, Square> open = new Dictionary<int, Square>();
            Dictionary<int, Square> closed = new Dictionary<int, Square>();

            Square current = new Square(selfEvent.X / step * step, selfEvent.Y / step * step, null);
            open[current.Id] = current;

            // Stops once the goal cell is closed, or when the open set runs out because the goal
            // is unreachable.
            while (!closed.ContainsKey(XToGo + YToGo * GalmelioEdit.GameWindowWidth) && open.Count != 0)
            {
                current = FMinimum(open);
                open.Remove(current.Id);
                closed[current.Id] = current;

                int x, y, i;
                x = current.X;
                y = current.Y;

                i = x + (y + step) * GalmelioEdit.GameWindowWidth;

                // The direction passed to IsPassable matches the offset: 2 with +Y, 4 with -X, 6
                // with +X and 8 with -Y.
                if (IsValid(current.X, current.Y + step) &&
                    InGame.Player.IsPassable(current.X, current.Y + step, 2, false) &&
                    !closed.ContainsKey(i))
                {
                    if (!open.ContainsKey(i))
                    {
                        open[i] = new Square(x, y + step, current);
                    }
                    else
                    {
                        // A cell already open is re-scored through the current cell and may take
                        // it as its new parent.
                        open[i].CalculateScore(current);
                    }
                }

                i = (x - step) + y * GalmelioEdit.GameWindowWidth;

                if (IsValid(current.X - step, current.Y) &&
                    InGame.Player.IsPassable(current.X - step, current.Y, 4, false) &&
                    !closed.ContainsKey(i))
                {
                    if (!open.ContainsKey(i))
                    {
                        open[i] = new Square(x - step, y, current);
                    }
                    else
                    {
                        open[i].CalculateScore(current);
                    }
                }

                i = (x + step) + y * GalmelioEdit.GameWindowWidth;

                if (IsValid(current.X + step, current.Y) &&
                    InGame.Player.IsPassable(current.X + step, current.Y, 6, false) &&
                    !closed.ContainsKey(i))
                {
                    if (!open.ContainsKey(i))
                    {
                        open[i] = new Square(x + step, y, current);
                    }
                    else
                    {
                        open[i].CalculateScore(current);
                    }
                }

                i = x + (y - step) * GalmelioEdit.GameWindowWidth;

                if (IsValid(current.X, current.Y - step) &&
                    InGame.Player.IsPassable(current.X, current.Y - step, 8, false) &&
                    !closed.ContainsKey(i))
                {
                    if (!open.ContainsKey(i))
                    {
                        open[i] = new Square(x, y - step, current);
                    }
                    else
                    {
                        open[i].CalculateScore(current);
                    }
                }
            }

            MoveRoute moveRoute = new MoveRoute();
            moveRoute.Repeat = false;
            moveRoute.Skippable = true;
            List<MoveCommand> moveRouteList = new List<MoveCommand>();

            // If the goal was never reached, the route holds only the final turn command.
            if (closed.ContainsKey(XToGo + YToGo * GalmelioEdit.GameWindowWidth))
            {
                current = closed[XToGo + YToGo * GalmelioEdit.GameWindowWidth];

                // Walking from goal to start and inserting at the front puts the commands in
                // start-to-goal order; the start node yields no command.
                while (current != null)
                {
                    MoveCommand m = current.ToMoveCommand();
                    if (m != null)
                        moveRouteList.Insert(0, m);
                    current = current.Parent;
                }
            }

            MoveCommand turnToMouse = new MoveCommand();
            turnToMouse.Code = GetDirectionToMouse();
            moveRouteList.Add(turnToMouse);

            moveRoute.List = moveRouteList.ToArray();
            return moveRoute;
        }

        private static int GetDirectionToMouse()
        {
            // Compares the pointer with the player's screen position: the larger axis decides,
            // ties go to the vertical codes, and a pointer exactly on the player gives 0.
            int sx = Pointer.X - InGame.Player.ScreenX;
            int sy = Pointer.Y - InGame.Player.ScreenY;
            
            if (sx == 0 && sy == 0)
            {
                return 0;
            }
            if (Math.Abs(sx) > Math.Abs(sy))
            {
                if (sx > 0)
                {
                    return 18;
                }
                else
                {
                    return 17;
                }
            }
            else
            {
                if (sy > 0)
                {
                    return 16;
                }
                else
                {
                    return 19;
                }
            }
        }

        static Square FMinimum(Dictionary<int, Square> list)
        {
            // Linear scan in which ties keep the first node found; only scores below 99999 can be
            // returned, and an empty dictionary gives null.
            int score = 99999;
            Square toReturn = null;
            foreach (Square s in list.Values)
            {
                if (s.FScore < score)
                {
                    toReturn = s;
                    score = s.FScore;
                }
            }
            return toReturn;
        }
    }
}
