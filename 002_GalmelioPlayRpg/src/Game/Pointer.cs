using System;
using Microsoft.Xna.Framework;

using Galmelio.Edit;
using Galmelio.Run;
using Galmelio.Play.Data;
using Galmelio.Play.Rpg.Utils;
using Galmelio.Play.Rpg.Resources;

namespace Galmelio.Play.Rpg.Game
{
    /// <summary>
    /// Pointer Manager
    /// </summary>
	public static class Pointer
	{
        /// <summary>
        /// Icon Size
        /// </summary>
        private const int SIZE = 48;
        /// <summary>
        /// Attack Name on Icons Atlas
        /// </summary>
        private const string HIT_MOUSE = "Attack";
        /// <summary>
        /// Default Mouse Pointer Name on Icons Atlas
        /// </summary>
        private const string MOUSE = "Accessory";
        /// <summary>
        /// Mouse Pointer Name on Icons Atlas for Inaccessible Location
        /// </summary>
        private const string MOUSE_NOTPASSABLE = "Checked";
        /// <summary>
        /// Mouse Pointer Name on Icons Atlas for Active Area
        /// </summary>
        private const string MOUSE_EVENT = "down_arrow";

        /// <summary>
        /// X on Screen Position of Weapon Button
        /// </summary>
        private static int WEAPON_BOX = GalmelioEdit.GameWindowWidth - 240;
        /// <summary>
        /// X on Screen Position of Acc Button
        /// </summary>
        private static int ACC_BOX = GalmelioEdit.GameWindowWidth - 192;

        /// <summary>
        /// X on Screen Position of Skill Button
        /// </summary>
        private static int SKILL_BOX = GalmelioEdit.GameWindowWidth - 144;
        /// <summary>
        /// X on Screen Position of Item Button
        /// </summary>
        private static int ITEM_BOX = GalmelioEdit.GameWindowWidth - 96;
        /// <summary>
        /// X on Screen Position of Option Button
        /// </summary>
        private static int OPTION_BOX = GalmelioEdit.GameWindowWidth - 48;

        /// <summary>
        /// Path Finding Mode
        /// </summary>
		private static bool isPathFinding = false;
        /// <summary>
        /// Cast Skill Mode
        /// </summary>
        private static bool isWillingToCast = false;
        /// <summary>
        /// Touch Event Mode
        /// </summary>
		private static bool isEventTriggered = false;
        /// <summary>
        /// Attack Mode
        /// </summary>
        private static bool isReadyToHit = false;
        
        /// <summary>
        /// Event Id by Touch
        /// </summary>
		private static int eventIdTriggered = 0;
        /// <summary>
        /// X Location Autosetting
        /// </summary>
        private static int targetX = 0;
        /// <summary>
        /// Y Location Autosetting
        /// </summary>
        private static int targetY = 0;
        /// <summary>
        /// Last X Cursor Location
        /// </summary>
		private static int lastX = 0;
        /// <summary>
        /// Last Y Cursor Location
        /// </summary>
        private static int lastY = 0;
        /// <summary>
        /// NPC Id locked by Attack Mode
        /// </summary>
        public static int NpcToHit = 0;

        /// <summary>
        /// Cursor Sprite
        /// </summary>
        public static GalmelioMouse gameMouse;
        /// <summary>
        /// Cursor Manipulation by Passability of Location
        /// </summary>
        private static bool isPassable = false;
        /// <summary>
        /// Event Id under Cursor
        /// </summary>
		private static int mouseOverEventID = 0;
        /// <summary>
        /// Is Cursor on the Menus Panel
        /// </summary>
        public static bool IsCollidingWithMenus { get { return (X > WEAPON_BOX - 16 && Y < SIZE); } }
        /// <summary>
        /// Is Cursor on Weapon Button
        /// </summary>
        public static bool IsCollidingWithWeaponMenu { get { return (X > WEAPON_BOX && X < WEAPON_BOX + SIZE && Y < SIZE); } }
        /// <summary>
        /// Is Cursor on Acc Button
        /// </summary>
        public static bool IsCollidingWithAccMenu { get { return (X > ACC_BOX && X < ACC_BOX + SIZE && Y < SIZE); } }
        /// <summary>
        /// Is Cursor on Skill Button
        /// </summary>
        public static bool IsCollidingWithSkillMenu { get { return (X > SKILL_BOX && X < SKILL_BOX + SIZE && Y < SIZE); } }
        /// <summary>
        /// Is Cursor on Item Button
        /// </summary>
        public static bool IsCollidingWithItemMenu { get { return (X > ITEM_BOX && X < ITEM_BOX + SIZE && Y < SIZE); } }
        /// <summary>
        /// Is Cursor on Options Button
        /// </summary>
        public static bool IsCollidingWithOptionMenu { get { return (X > OPTION_BOX && X < OPTION_BOX + SIZE && Y < SIZE); } }
        /// <summary>
        /// Cursor Horizontal Move
        /// </summary>
        public static int DeltaX { get { return lastX - X; } }
        /// <summary>
        /// Cursor Distance to the Player
        /// </summary>
        public static float DistanceToPlayer { get { return new Vector2((float)(X - InGame.Player.X) / GalmelioEdit.GameWindowWidth, (float)(Y - InGame.Player.Y) / GalmelioEdit.GameWindowHeight).Length(); } }
        /// <summary>
        /// Is the Middle Button Triggered
        /// </summary>
        public static bool IsMiddleTriggered
        {
            // Like the other button getters, reports nothing when mouse input is off, the cursor
            // is not created or the window is unfocused.
            get
            {
                if (!InGame.System.IsMouseOn || gameMouse == null || !Graphics.IsWindowActive)
                    return false;
                return gameMouse.IsMiddleTriggered;
            }
        }
        /// <summary>
        /// Is the Left Button Triggered
        /// </summary>
        public static bool IsLeftTriggered
        {
            get
            {
                if (!InGame.System.IsMouseOn || gameMouse == null || !Graphics.IsWindowActive)
                    return false;
                return gameMouse.IsLeftTriggered;
            }
        }

        /// <summary>
        /// Is the Right Button Triggered
        /// </summary>
        public static bool IsRightTriggered
        {
            get
            {
                if (!InGame.System.IsMouseOn || gameMouse == null || !Graphics.IsWindowActive)
                    return false;
                return gameMouse.IsRightTriggered;
            }
        }
        /// <summary>
        /// Mouse X Value on Map
        /// </summary>
        public static int MapX
        {
            get
            {
                if (gameMouse == null)
                    return 0;
                // Screen to map coordinates: the map scroll offset plus the zoom-centre shift plus
                // the screen position divided by the zoom. At zoom 1 the middle term is
                // ZoomCenter.X minus the centre X, and the last term is gameMouse.X.
                return (int)((InGame.Map.DisplayX) + (TileManager.ZoomCenter.X - GalmelioEdit.GameWindowCenterX / TileManager.Zoom.X) + gameMouse.X / TileManager.Zoom.X);
            }
        }
        /// <summary>
        /// Mouse Y Value on Map
        /// </summary>
        public static int MapY
        {
            get
            {
                if (gameMouse == null)
                    return 0;
                return (int)((InGame.Map.DisplayY) + (TileManager.ZoomCenter.Y - GalmelioEdit.GameWindowCenterY / TileManager.Zoom.Y) + gameMouse.Y / TileManager.Zoom.Y);
            }
        }
        /// <summary>
        /// X on Screen Position of Pointer
        /// </summary>
        public static int X { get { if (gameMouse == null) return 0; return gameMouse.X; } }
        /// <summary>
        /// Y on Screen Position of Pointer
        /// </summary>
        public static int Y { get { if (gameMouse == null) return 0; return gameMouse.Y; } }
		/// <summary>
		/// Is Cursor Moving
		/// </summary>
        public static bool IsActive { get { return gameMouse != null && (X != lastX || Y != lastY); } }

		/// <summary>
		/// Mouse Pointer Initiation
		/// </summary>
        public static void Initialize()
        {
            // Creates the cursor sprite only once, so further calls keep the existing sprite.
            if (gameMouse != null)
                return;
            gameMouse = new GalmelioMouse();
            gameMouse.Bitmap = CacheIcon.Icons;
            gameMouse.Z = 9999;
            gameMouse.SourceRect = CacheIcon.Load(MOUSE);
        }

		/// <summary>
		/// Mouse Pointer Resource Dispose.
		/// </summary>
        public static void Dispose()
        {
            gameMouse.Dispose();
        }

		/// <summary>
		/// Mouse Pointer Old Values Refresh
		/// </summary>
        public static void RefreshMouse()
        {
            // The previous position is stored before the sprite updates, so DeltaX and IsActive
            // compare with the last frame.
            lastX = X;
            lastY = Y;
            if (gameMouse != null)
                gameMouse.Update();
        }

        /// <summary>
        /// Reset Path Finding.
        /// </summary>
        public static void ResetPathFinding()
        {
            // Drops any pending event, attack target and hover and cancels the forced route, so an
            // interrupted click does nothing later.
            isEventTriggered = false;
            eventIdTriggered = 0;
            NpcToHit = 0;
            mouseOverEventID = 0;
            isPathFinding = false;
            InGame.Player.EndForceMoveroute();            
        }

		/// <summary>
		/// Mouse Pointer Updating
		/// <para>- Sprite Default Manipulation</para>
		/// <para>- Target Finding</para>
        /// <para>- Looking Objectives</para>
		/// <para>- Mouse Clicks Conditions</para>
		/// <para>- Mouse Events Auto Start</para>
		/// </summary>
        public static void Update()
        {
            // gameMouse is used here before the null check further down, so Initialize must run
            // before Update.
            RefreshMouse();
			if(!InGame.System.IsMouseOn || InGame.Player.IsGameFrozen) { gameMouse.Visible = false; return; }
			// The 240 by SIZE strip at the top right is the menu button bar; a cursor touching it
			// skips map handling and keeps its current visibility.
			if(!Rectangle.Intersect(new Rectangle(X, Y, 24, 24), new Rectangle(WEAPON_BOX, 0, 240, SIZE)).IsEmpty)
				return;
			gameMouse.Visible = true;
			if(gameMouse == null) return;
			GameActor actor = InGame.Party.Actors[0];
            //Clears mouse icon text
			gameMouse.Bitmap.ClearTexts();

            // With the ring menu open, clicks do not move or target anything.
            if (InGame.Temp.RingMenu != null)
                return;

            //Manage pf
            UpdateFindTarget();//Information about cursor and mouse

            // The walk target is cleared once the player stands on it.
            if (InGame.Player.X == targetX && InGame.Player.Y == targetY)
            {
                targetX = 0; targetY = 0;
                isPathFinding = false;
            }

			// While message is shown or player is locked
			if(InGame.Temp.IsMessageWindowShowing || InGame.Player.Locked) return;

			//Starts the event reached after a left mouse click

            if (isEventTriggered && eventIdTriggered > 0 && InGame.Map.Events[eventIdTriggered].Trigger < 2 && InGame.Player.IsCollidingWithEventRange(InGame.Map.Events[eventIdTriggered],
                GameOptions.GamePlayerWidth, GameOptions.GamePlayerHeight, true))
            {
                InGame.Map.Events[eventIdTriggered].Start();
                eventIdTriggered = 0; isEventTriggered = false;
            }

            // A melee strike waits on a locked target, a weapon and no strike in progress, so it
            // is retried each frame as the player walks up.
            if (NpcToHit > 0 && isReadyToHit && !isWillingToCast && actor.WeaponId != 0 && !InGame.Player.IsStriking)
                CheckMeleeConditions();
            // IntF 1, 3 and 4 are the skill kinds aimed at a target from a distance; others go
            // through PlayerSkillPreconditions on right click.
            if (NpcToHit > 0 && isWillingToCast && actor.SkillId > 0 && (
                InData.Skills[actor.SkillId].IntF == 1 ||//Telecast
                InData.Skills[actor.SkillId].IntF == 3 ||
                InData.Skills[actor.SkillId].IntF == 4))
                    CheckSkillConditions();

            if (InGame.IsCinematic)
                return;
            if (!Graphics.IsWindowActive)
                return;
            if (gameMouse.IsLeftTriggered)
                StartPathFinding();


            #region Attack related
            //Attack Mode
			if(gameMouse.IsRightTriggered && mouseOverEventID < 0)
            {
                // A negative hover id means an enemy, so the sign is flipped to get the event id.
                NpcToHit = -mouseOverEventID;
                if (actor.SkillId > 0 && (
                    InData.Skills[actor.SkillId].IntF == 1 ||//Telecast
                    InData.Skills[actor.SkillId].IntF == 3 ||
                    InData.Skills[actor.SkillId].IntF == 4)) // cast skill
                    CheckSkillConditions();
                else
                    InGame.Abs.PlayerSkillPreconditions(actor.SkillId);
			}
            #endregion
        }

		/// <summary>
        /// Is Path Finding Triggered.
		/// </summary>
        private static void StartPathFinding()
        {
            // A click on ground that cannot be walked, with no event under it, stops the current
            // route instead of starting one.
            if (isPassable || (mouseOverEventID != 0))
                UpdateMoveTarget();
            else
                InGame.Player.EndForceMoveroute();
        }

		/// <summary>
        /// Melee Attack Condition Manipulation
		/// </summary>
        private static void CheckMeleeConditions()
        {
            // Turns first, so the facing check below sees the turned player.
            PlayerTurnTowardTarget();
            // Weapons with IntPlus 0 strike without the facing and alignment test.
            if (InData.Weapons[InGame.Party.Actors[0].WeaponId].IntPlus == 0)
            {
                InGame.Abs.PlayerMeleePreconditions(InGame.Party.Actors[0].WeaponId);
                if (InGame.Player.IsStriking)
            	{
            		InGame.Player.AnimationId = InData.Weapons[InGame.Party.Actors[0].WeaponId].Animation1Id;
                    NpcToHit = 0; isReadyToHit = false;
            	}
            }
            else if (InGame.Player.IsFacing(InGame.Map.Events[NpcToHit]))
            {
                // Within 16 pixels across the direction faced counts as lined up with the target.
                if (((InGame.Player.Dir == 2 || InGame.Player.Dir == 8) && Math.Abs(InGame.Player.X - InGame.Map.Events[NpcToHit].X) < 16) || 
                    ((InGame.Player.Dir == 4 || InGame.Player.Dir == 6) && Math.Abs(InGame.Player.Y - InGame.Map.Events[NpcToHit].Y) < 16))
                {
                    InGame.Abs.PlayerMeleePreconditions(InGame.Party.Actors[0].WeaponId);
                    if (InGame.Player.IsStriking)
                    {
                        InGame.Player.AnimationId = InData.Weapons[InGame.Party.Actors[0].WeaponId].Animation1Id;
                        NpcToHit = 0; isReadyToHit = false;
                        ResetPathFinding();
                    }
                }
            }
        }

		/// <summary>
        /// Skill Casting Condition Manipulation
		/// </summary>
        private static void CheckSkillConditions()
        {
            PlayerTurnTowardTarget();
            if (InGame.Player.IsFacing(InGame.Map.Events[NpcToHit]))
            {
                InGame.Abs.PlayerSkillPreconditions(InGame.Party.Actors[0].SkillId);
                // The cast request is sent once per facing check; the target is then dropped even
                // if the skill does not go off.
                NpcToHit = 0; ResetPathFinding(); isWillingToCast = false;
            }
        }
        
		/// <summary>
        /// Player Auto Fronting Turning
		/// </summary>
        private static void PlayerTurnTowardTarget()
        {
            int distanceX = InGame.Map.Events[NpcToHit].X - InGame.Player.X;
            int distanceY = InGame.Map.Events[NpcToHit].Y - InGame.Player.Y;
            // When the player stands on the target, the facing is left as it is.
            if (distanceX == 0 & distanceY == 0)
                return;
            // The larger axis wins and a tie turns vertically: dx 10, dy 10 turns down or up.
            if (Math.Abs(distanceX) > Math.Abs(distanceY))
            {
                if (distanceX > 0)
                    InGame.Player.TurnRight();
                else InGame.Player.TurnLeft();
            }
            else if (distanceY > 0) InGame.Player.TurnDown();
            else InGame.Player.TurnUp();
        }
        
		/// <summary>
        /// Player Semiautomatic Moving
		/// </summary>
        private static void UpdateMoveTarget()
        {
            //Builds starting and target points.
            //Jump the Player to Event Trigger Location
            targetX = MapX / 4 * 4;
            // Snaps to a 4 pixel grid: MapX 37 becomes 36.
            targetY = MapY / 4 * 4;

            if (mouseOverEventID > 0)
            {
                targetX = InGame.Map.Events[mouseOverEventID].X;
                // Aims one collision height below the event's position.
                targetY = InGame.Map.Events[mouseOverEventID].Y + InGame.Player.CollisionHeight;
                eventIdTriggered = mouseOverEventID;
                isEventTriggered = true;
            }
            else
            {
                // Any other hover, including none, sets the attack target (0 when no event is
                // hovered).
                NpcToHit = -mouseOverEventID;
                isReadyToHit = true;
            }
			// Steps the target toward the player 4 pixels at a time along the larger axis until it
			// is passable, or stops once within 4 pixels of the player.
			while (!InGame.Player.IsPassable(targetX, targetY, 0, false))
            {
                //Target Approach by 4 sets
                if (Math.Abs(InGame.Player.X - targetX) < 4 && Math.Abs(InGame.Player.Y - targetY) < 4) break;
                if (Math.Abs(InGame.Player.X - targetX) > Math.Abs(InGame.Player.Y - targetY))
                    if (targetX > InGame.Player.X) targetX -= 4;
                    else targetX += 4;
                else if (targetY > InGame.Player.Y) targetY -= 4;
                else targetY += 4;
			}
            isPathFinding = true;
            //MoveRoute Creation from Target Path.
            MoveRoute route = PathFinder.CreatePath(targetX, targetY, InGame.Player);
            // A route of one step counts as no route, and the player walks straight ahead instead.
            if (route == null || route.List == null || route.List.Length == 1)
                InGame.Player.ForceMoveRoute(GoAhead());
            else
                InGame.Player.ForceMoveRoute(route);
		}

		/// <summary>
        /// Calculus of Target Point of User Walk
		/// <para>- Default Value is Ahead of the Player</para>
        /// <para>- Value Accommodated by Direction Movement Intent</para>
		/// </summary>
		/// <returns>MoveRoute to Players Destination</returns>
        private static MoveRoute GoAhead()
        {
			/* Default Calc */
			targetX = (InGame.Player.Dir == 4 ? InGame.Player.X - InGame.Player.CollisionWidth/2 : InGame.Player.Dir == 6 ? InGame.Player.X + InGame.Player.CollisionWidth/2 : InGame.Player.X);
			// Starts one collision step ahead: half the width sideways or a full height up or
			// down.
			targetY = (InGame.Player.Dir == 8 ? InGame.Player.Y - InGame.Player.CollisionHeight : InGame.Player.Dir == 2 ? InGame.Player.Y + InGame.Player.CollisionHeight : InGame.Player.Y);
			
			/* Calc to target until impassable */
			while(InGame.Player.IsPassable(targetX, targetY, 0, false))
			{
				// Advances 4 pixels at a time until blocked.
				targetX = (InGame.Player.Dir == 4 ? targetX - 4 : InGame.Player.Dir == 6 ? targetX + 4 : targetX);
				targetY = (InGame.Player.Dir == 8 ? targetY - 4 : InGame.Player.Dir == 2 ? targetY + 4 : targetY);
			}

			/* Invert impassable target by last value */
			targetX = (InGame.Player.Dir == 4 ? targetX + 4 : InGame.Player.Dir == 6 ? targetX - 4 : targetX);
			// Backs off the last step so the target is the last passable point.
			targetY = (InGame.Player.Dir == 8 ? targetY + 4 : InGame.Player.Dir == 2 ? targetY - 4 : targetY);
			
			/* Set target destination */
			return PathFinder.CreatePath(targetX, targetY, InGame.Player);
		}
		
		/// <summary>
        /// Mouse Pointer Updating
        /// <para>- Icon Manipulation by Keyboard Helper</para>
		/// <para>- Icon Manipulation by Touched Object</para>
        /// <para>- Icon Creation by Cursor Object</para>
		/// </summary>
		private static void UpdateFindTarget()
		{
			// Cleared each frame so a hover does not outlast the cursor leaving the event.
			mouseOverEventID = 0;
			// Over the menu bar (16 pixels of slack on the left) the cursor only shows button
			// labels and never targets the map.
			if(X > WEAPON_BOX - 16 && Y < SIZE)
			{
				if(IsCollidingWithWeaponMenu)
					gameMouse.Bitmap.DrawText(0, 0, 24, 24, "Weapons", 1, true);
				if(IsCollidingWithSkillMenu)
					gameMouse.Bitmap.DrawText(0, 0, 24, 24, "Skills", 1, true);
				if(IsCollidingWithAccMenu)
					gameMouse.Bitmap.DrawText(0, 0, 24, 24, "Accessories", 1, true);
				if(IsCollidingWithItemMenu)
					gameMouse.Bitmap.DrawText(0, 0, 24, 24, "Items", 1, true);
				
				gameMouse.SourceRect = CacheIcon.Load(MOUSE);
				return;
			}
			gameMouse.SourceRect = CacheIcon.Load(MOUSE);// Default non moving mouse icon
			isPassable = true;

			/*
			 * Pathfinding Changes Movement Route Option by Indication
			 */
			
			// Mouse Passability Check
			if (X > GalmelioEdit.GameWindowWidth - GameOptions.GamePlayerWidth/2 || X < GameOptions.GamePlayerWidth/2 || 
				Y > GalmelioEdit.GameWindowHeight - GameOptions.GamePlayerHeight || Y < 0 ||
				!TileManager.MapCollision(
					new Rectangle(MapX - GameOptions.GamePlayerWidth/2, MapY - GameOptions.GamePlayerHeight, GameOptions.GamePlayerWidth, GameOptions.GamePlayerHeight)))
			{
				gameMouse.SourceRect = CacheIcon.Load(MOUSE_NOTPASSABLE);
				isPassable = false;
			}
			
			// Mouse Over Event Check
            System.Collections.Generic.List<GameEvent> hoveredEvents = new System.Collections.Generic.List<GameEvent>();
			foreach(short i in InGame.Map.EventKeysToUpdate)
			{
				// Events with trigger 4 that are also Through can never be hovered.
				if(InGame.Map.Events[i].Trigger == 4 && InGame.Map.Events[i].Through)
					continue;
                if (IsMouseOverEvent(InGame.Map.Events[i]))
                    hoveredEvents.Add(InGame.Map.Events[i]);
            }

            if (hoveredEvents.Count == 0)
                return;
            
            GameEvent ev = hoveredEvents[0];

            // Hovering an event makes the click walkable even over a blocked tile.
            isPassable = true;
			hoveredEvents.RemoveAt(0);
			foreach(GameEvent i in hoveredEvents)
            {
                // The nearest event wins, except that any trigger 0 event replaces a trigger 1
                // one.
                if (DistanceFromMouse(i) < DistanceFromMouse(ev) || ( ev.Trigger == 1 && i.Trigger == 0))
                    ev = i;
            }
			SetMouseOverEvent(ev);
		}

		/// <summary>
        /// Distance of Event from Cursor
		/// </summary>
		/// <param name="ev">GameEvent querying Distance to Cursor</param>
		/// <returns> Event Radius Value on this map Coordinates</returns>
        private static int DistanceFromMouse(GameEvent ev)
        {
            // Squared distance, used only to compare: offsets 3 and 4 give 25.
            return (ev.X - MapX) * (ev.X - MapX) + (ev.Y - MapY) * (ev.Y - MapY);
        }

		/// <summary>
        /// Event at Mouse Settings
		/// </summary>
		/// <param name="ev">GameEvent being checked by conditions</param>
        private static void SetMouseOverEvent(GameEvent ev)
        {
            // Enemies, and allies that are engaged, show the attack icon and are stored as
            // negative ids; everything else is a plain event.
            if (ev.npcId >= 0 && InGame.Map.AbsNpcs[ev.npcId] != null && (
                !InGame.Map.AbsNpcs[ev.npcId].IsAlly || (InGame.Map.AbsNpcs[ev.npcId].IsAlly && InGame.Map.AbsNpcs[ev.npcId].IsEngaged)))
            {
                gameMouse.SourceRect = CacheIcon.Load(HIT_MOUSE);
                mouseOverEventID = -ev.Id;
            }
            else
            {
                gameMouse.SourceRect = CacheIcon.Load(MOUSE_EVENT);
                mouseOverEventID = ev.Id;
            }
        }

		/// <summary>
        /// Is Event under mouse Cursor
		/// </summary>
        private static bool IsMouseOverEvent(GameEvent ev)
        {
            Rectangle eventBox = new Rectangle(ev.X - ev.CollisionWidth / 2, ev.Y - ev.CollisionHeight, ev.CollisionWidth, ev.CollisionHeight);
			// Tests the player's collision box placed at the cursor, so hovering is as loose as
			// the player's size.
			Rectangle pointerBox = new Rectangle(MapX - InGame.Player.CollisionWidth/2, MapY - InGame.Player.CollisionHeight, InGame.Player.CollisionWidth, InGame.Player.CollisionHeight);
            return eventBox.Intersects(pointerBox);
        }
    }
}
