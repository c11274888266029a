/*
 * Maps each game action to a keyboard key through the GameKeys table, so callers ask by action
 * index and rebinding one array entry changes the key for every reader at once.
 */
using Microsoft.Xna.Framework.Input;
using Galmelio.Run;

namespace Galmelio.Play.Custom
{
    /// <summary>The game keys, which the player can rebind; every reader goes through GameKeys.</summary>
    public static class CustomInput
    {
        /// <summary>
        /// Each constant is an index into GameKeys, so their order must match that array's order.
        /// </summary>
        public const int Up = 0, Down = 1, Left = 2, Right = 3, ActionKey = 4, CancelKey = 5, RedeemKey = 6;

        public static Keys[] GameKeys = { Keys.Up, Keys.Down, Keys.Left, Keys.Right, Keys.Enter, Keys.Escape, Keys.R };

        public static bool IsTriggered(int gameKey) { return Input.IsTriggered(GameKeys[gameKey]); }

        public static bool IsPressed(int gameKey) { return Input.IsPressed(GameKeys[gameKey]); }

        public static bool Action { get { return IsTriggered(ActionKey); } }

        public static bool Cancel { get { return IsTriggered(CancelKey); } }

        public static bool Redeem { get { return IsTriggered(RedeemKey); } }
    }
}
