/*
 * Keeps one layer of the world map as a grid of per-tile object lists, where an object spanning
 * several tiles is listed on each tile it covers. Tile queries for collision, interaction, walking
 * and rock pushing turn the tile into each object's own coordinates before asking it. Update and
 * Draw visit only tiles around the visible screen, whose position is scaled by a parallax factor.
 * Byte frame stamps on each object keep a multi-tile object from being updated or drawn twice in
 * one pass. Drawing holds a multi-row object back until its bottom row, with a second pass for
 * those whose bottom row is off screen.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.overworld.objects;

namespace RPGEngine.overworld
{
	public class WorldMapLayer
	{
		private WorldMap worldMap;

		// layerData[y,x] stores a list of WorldMapObject
		// we have 1 list per tile because multiple objects
		// can occupy 1 tile at the same time.

		private int layerWidth, layerHeight;
		/// <summary>
		/// The constructor fills every cell with an empty list, so lookups never see null; indexes
		/// outside the layer size throw.
		/// </summary>
		private WorldMapObjectList[,] layerData;

		/// <summary>
		/// Frame stamps compared with each object's drawCounter and updateCounter: an object
		/// already carrying the current value was handled this pass. As bytes they wrap from 255 to
		/// 0 through the casts in Draw and Update.
		/// </summary>
		private byte staticDrawCounter;
		private byte staticUpdateCounter;

		/// <summary>
		/// Scales the map's screen position for this layer: 1 follows the map exactly, 0.5 scrolls
		/// half as far.
		/// </summary>
		private float parallaxMultiplier;

		private List<WorldMapObject> objectsToUpdate;
		/// <summary>
		/// Tiles queued during Draw for a second, non-deferring pass at its end.
		/// </summary>
		private List<DrawObjectData> deferredObjects;

		public WorldMapLayer (WorldMap wrldmap, int mapwidth, int mapheight)
		{
			worldMap = wrldmap;
			layerWidth = mapwidth;
			layerHeight = mapheight;
			layerData = new WorldMapObjectList[mapheight, mapwidth];
			deferredObjects = new List<DrawObjectData> ();
			objectsToUpdate = new List<WorldMapObject> ();
			for (int y = 0; y < layerHeight; y++) {
				for (int x = 0; x < layerWidth; x++) {
					layerData [y, x] = new WorldMapObjectList ();
				}
			}
			staticDrawCounter = 1;
			staticUpdateCounter = 1;
			parallaxMultiplier = 1f;
		}

		public WorldMap getWorldMap () { return worldMap; }

		public Point pixelsToTiles (int pixelsHorizontal, int pixelsVertical) { return worldMap.pixelsToTiles (pixelsHorizontal, pixelsVertical); }

		/// <summary>
		/// Uses the object's current tile dimensions, so it must run while they still describe
		/// where the object was added, or its old entries stay behind.
		/// </summary>
		public void removeObject (WorldMapObject obj) {
			var objBounds = obj.getObjectTileDimensions ();
			for (int y = objBounds.Y; y < objBounds.Y + objBounds.Height; y++) {
				for (int x = objBounds.X; x < objBounds.X + objBounds.Width; x++) {
					layerData [y, x].Remove (obj);
				}
			}
		}

		/// <summary>
		/// No duplicate check: adding the same object twice lists it twice on each tile.
		/// </summary>
		public void addObject (WorldMapObject obj, Rectangle newDimensions) {
			for (int y = newDimensions.Y; y < newDimensions.Y + newDimensions.Height; y++) {
				for (int x = newDimensions.X; x < newDimensions.X + newDimensions.Width; x++) {
					layerData [y, x].Add (obj);
				}
			}
		}

		/// <summary>
		/// Removal comes first because it reads the object's current dimensions; newDimensions only
		/// decide where it is re-added.
		/// </summary>
		public void setObjectTileSpace (WorldMapObject obj, Rectangle newDimensions) {
			removeObject (obj);
			addObject (obj, newDimensions);
		}

		public Point getPixelsPerTile () { return worldMap.getPixelsPerTile (); }

		/// <summary>
		/// Keeps the largest enum value over all objects on the tile, so the ordering of
		/// WorldMapCollision.Type decides which collision wins; an empty tile gives UNDEFINED. An
		/// object starting at tile X 5, asked about tile 7, receives local X 2.
		/// </summary>
		public WorldMapCollision.Type getCollisionOnTile (int X, int Y) {
			WorldMapCollision.Type value = WorldMapCollision.Type.UNDEFINED;
			foreach (var obj in layerData[Y, X]) {
				Rectangle objDimensions = obj.getObjectTileDimensions ();
				var newValue = obj.getCollisionOnTile(X - objDimensions.X, Y - objDimensions.Y);
				if (newValue > value) {
					value = newValue;
				}
			}
			return value;
		}

		/// <summary>
		/// Stops at the first object that answers true; later objects on the tile are not asked.
		/// </summary>
		public bool doQueryOnTile (int X, int Y, CharacterMovement.Direction queryFrom) {
			foreach (var obj in layerData[Y, X]) {
				Rectangle objDimensions = obj.getObjectTileDimensions ();
				if (obj.doQueryOnTile (X - objDimensions.X, Y - objDimensions.Y, queryFrom)) {
					return true;
				}
			}
			return false;
		}

		public void onWalkOnTile (int X, int Y, CharacterMovement.Direction walkDir) {
			foreach (var obj in layerData[Y, X]) {
				Rectangle objDimensions = obj.getObjectTileDimensions ();
				obj.onWalkOnTile (X - objDimensions.X, Y - objDimensions.Y, walkDir);
			}
		}

		/// <summary>
		/// Only the first pushable rock on the tile is pushed, after a cast to
		/// WorldMapPushableObject.
		/// </summary>
		public void pushRockOnTile(int X, int Y, CharacterMovement.Direction pushDir) {
			foreach (var obj in layerData [Y, X]) {
				if (obj.GetObjectType () == WorldMapObject.objectTypes.PUSHABLE_ROCK) {
					((RPGEngine.overworld.objects.WorldMapPushableObject)obj).pushRockIfPossible (pushDir);
					return;
				}
			}
		}

		public void setParallaxScrollingMultiplier (float value) {
			parallaxMultiplier = value;
		}

		/// <summary>
		/// Only the position is scaled, not the size: multiplier 0.5 turns screen X 400 into 200.
		/// </summary>
		private Rectangle screenRectWithParallaxMultiplier () {
			var current = worldMap.getScreenRect ();
			current.X = (int)(current.X * parallaxMultiplier);
			current.Y = (int)(current.Y * parallaxMultiplier);
			return current;
		}

		/// <summary>
		/// Otherwise the scaled pixel position is divided by tile size, so X 200 with 32-pixel
		/// tiles gives tile 6.
		/// </summary>
		private Point topLeftTileWithParallaxMultiplier () {
			if (parallaxMultiplier == 1f) {
				return worldMap.getTopLeftTile ();
			} else {
				Point current;
				current = new Point();
				var screenRect = screenRectWithParallaxMultiplier ();
				var pixelsPerTile = getPixelsPerTile ();
				current.X = screenRect.X / pixelsPerTile.X;
				current.Y = screenRect.Y / pixelsPerTile.Y;
				return current;
			}
		}

		public void Update (GameTime gameTime)
		{
			staticUpdateCounter = (byte)(staticUpdateCounter + 1);
			Point pixelsPerTile = getPixelsPerTile ();
			int pixelsPerTileY = pixelsPerTile.Y;
			int pixelsPerTileX = pixelsPerTile.X;

			Rectangle screenRect = screenRectWithParallaxMultiplier ();
			Point screenTopLeft = topLeftTileWithParallaxMultiplier ();
			// The range starts two tiles before the top-left visible tile and runs four tiles past
			// the screen's tile count, clamped to the layer. Top-left (10,5), a 640x480 screen and
			// 32-pixel tiles give X 8 to 32 and Y 3 to 22.
			int tileLoopBeginX = Math.Max (screenTopLeft.X - 2, 0);
			int tileLoopBeginY = Math.Max (screenTopLeft.Y - 2, 0);
			int tileLoopEndX = Math.Min (tileLoopBeginX + screenRect.Width / pixelsPerTileX + 4, layerWidth - 1);
			int tileLoopEndY = Math.Min (tileLoopBeginY + screenRect.Height / pixelsPerTileY + 4, layerHeight - 1);

			for (int j = tileLoopBeginY; j <= tileLoopEndY; j++) {
				if (j >= layerHeight) {
					break;
				}
				for (int i = tileLoopBeginX; i <= tileLoopEndX; i++) {
					if (i >= layerWidth) {
						break;
					}
					foreach (var obj in layerData[j, i]) {
						objectsToUpdate.Add (obj);
					}
				}
			}
			// Collecting first means no tile list is being enumerated while an update moves
			// objects between tiles; the stamp keeps an object listed on several tiles from
			// updating more than once.
			foreach (var obj in objectsToUpdate) {
				if (staticUpdateCounter != obj.updateCounter) {
					obj.Update (gameTime);
					obj.updateCounter = staticUpdateCounter;
				}
			}
			objectsToUpdate.Clear ();
		}


		public void Draw (GameTime gameTime, SpriteBatch sb) {
			staticDrawCounter = (byte)(staticDrawCounter + 1);
			var screenRect = screenRectWithParallaxMultiplier ();
			var screenTopLeft = topLeftTileWithParallaxMultiplier ();
			var pixelsPerTile = getPixelsPerTile ();
			int pixelsPerTileY = pixelsPerTile.Y;
			int pixelsPerTileX = pixelsPerTile.X;
			// Pixel offset of the view inside its first tile; painting starts at minus this offset
			// so partly visible tiles line up. Screen X 70 with 32-pixel tiles gives offset 6, so
			// the first column paints at x -6.
			int paintOffsetY = screenRect.Y % pixelsPerTileY;
			int paintOffsetX = screenRect.X % pixelsPerTileX;
			int tileLoopBeginX = screenTopLeft.X;
			int tileLoopBeginY = screenTopLeft.Y;
			// One tile per step until the screen size is covered, stopping early at the layer's
			// right or bottom edge; tile indexes advance with the pixel counters.
			for (int yCounter = -paintOffsetY; yCounter < screenRect.Height; yCounter += pixelsPerTileY) {
				if (tileLoopBeginY >= layerHeight) {
					break;
				}
				for (int xCounter = -paintOffsetX; xCounter < screenRect.Width; xCounter += pixelsPerTileX) {
					if (tileLoopBeginX >= layerWidth) {
						break;
					}
					DrawObjectsAtTile (gameTime, sb, tileLoopBeginX, tileLoopBeginY, new Rectangle (xCounter, yCounter, pixelsPerTileX, pixelsPerTileY), true);
					tileLoopBeginX++;
				}
				tileLoopBeginX = screenTopLeft.X;
				tileLoopBeginY++;
			}
			// Replays queued tiles with deferral off, so objects whose bottom row was never
			// reached are drawn from their first queued tile, after everything else.
			foreach (var deferredObj in deferredObjects) {
				DrawObjectsAtTile (deferredObj.gameTime, deferredObj.sb, deferredObj.indexX, deferredObj.indexY, deferredObj.tilePaintRect, false);
			}
			deferredObjects.Clear ();
		}

		/// <summary>
		/// With doDefer, an object is drawn only when met at its bottom row, so it paints over the
		/// rows above; at other rows the tile itself is queued. The deferred pass therefore
		/// revisits every object on that tile, and the draw stamp skips those already drawn.
		/// </summary>
		private void DrawObjectsAtTile (GameTime gameTime, SpriteBatch sb, int indexX, int indexY, Rectangle tilePaintRect, bool doDefer) {
			foreach (var obj in layerData[indexY, indexX]) {
				if (staticDrawCounter != obj.drawCounter) {
					var objDims = obj.getObjectTileDimensions ();
					if (doDefer && indexY != objDims.Y + objDims.Height - 1) {
						DrawObjectData data;
						data.gameTime = gameTime;
						data.sb = sb;
						data.indexX = indexX;
						data.indexY = indexY;
						data.tilePaintRect = tilePaintRect;
						deferredObjects.Add (data);
					} else {
						if (!DoPlayerAllyWalkHack (gameTime, sb, indexX, indexY, tilePaintRect, obj)) {
							DrawObject (gameTime, sb, indexX, indexY, tilePaintRect, obj);
						}
					}
				}
			}
		}

		/// <summary>
		/// Works back from the tile being painted to the object's top-left pixel and spans all its
		/// tiles. An object starting at tile X 4, two tiles wide, reached at tile 5 painted at x
		/// 100 with 32-pixel tiles, gets X 68 and width 64.
		/// </summary>
		private void DrawObject (GameTime gameTime, SpriteBatch sb, int indexX, int indexY, Rectangle tilePaintRect, WorldMapObject obj) {
			var objDims = obj.getObjectTileDimensions ();
			Point pixelsPerTile = getPixelsPerTile ();
			int begTileX = tilePaintRect.X - (indexX - objDims.X) * pixelsPerTile.X;
			int begTileY = tilePaintRect.Y - (indexY - objDims.Y) * pixelsPerTile.Y;
			int endTileX = objDims.Width * pixelsPerTile.X;
			int endTileY = objDims.Height * pixelsPerTile.Y;
			var paintRect = new Rectangle (begTileX, begTileY, endTileX, endTileY);
			obj.Draw (gameTime, sb, paintRect);
			obj.drawCounter = staticDrawCounter;
		}

		/// <summary>
		/// Orders overlap along the follow chain player, ally 0, ally 1, ally 2. When a leader
		/// walks sideways and its follower walks down, the follower is drawn and the leader
		/// repainted on top; when a leader walks up and its follower walks right, the leader is
		/// drawn and the follower repainted on top. The first matching case wins; true means obj is
		/// already drawn.
		/// </summary>
		private bool DoPlayerAllyWalkHack (GameTime gameTime, SpriteBatch sb, int indexX, int indexY, Rectangle tilePaintRect, WorldMapObject obj) {
			if (obj == GlobalWorldMapHandler.getAlly (0) && GlobalWorldMapHandler.getPlayerObject ().getIsMoving () && GlobalWorldMapHandler.getAlly (0).getIsMoving()) {
				if (GlobalWorldMapHandler.getPlayerObject ().getMovementDirection () == CharacterMovement.Direction.LEFT || GlobalWorldMapHandler.getPlayerObject ().getMovementDirection () == CharacterMovement.Direction.RIGHT) {
					if (GlobalWorldMapHandler.getAlly(0).getMovementDirection () == CharacterMovement.Direction.DOWN) {
						DrawObject (gameTime, sb, indexX, indexY, tilePaintRect, obj);
						GlobalWorldMapHandler.getPlayerObject ().reallyDraw (gameTime, sb);
						return true;
					}
				}
			}
			if (obj == GlobalWorldMapHandler.getAlly(1) && GlobalWorldMapHandler.getAlly(0).getIsMoving() && GlobalWorldMapHandler.getAlly(1).getIsMoving()) {
				if (GlobalWorldMapHandler.getAlly(0).getMovementDirection () == CharacterMovement.Direction.LEFT || GlobalWorldMapHandler.getAlly(0).getMovementDirection () == CharacterMovement.Direction.RIGHT) {
					if (GlobalWorldMapHandler.getAlly(1).getMovementDirection () == CharacterMovement.Direction.DOWN) {
						DrawObject (gameTime, sb, indexX, indexY, tilePaintRect, obj);
						GlobalWorldMapHandler.getAlly (0).reallyDraw (gameTime, sb);
						return true;
					}
				}
			}
			if (obj == GlobalWorldMapHandler.getAlly(2) && GlobalWorldMapHandler.getAlly(1).getIsMoving() && GlobalWorldMapHandler.getAlly(2).getIsMoving()) {
				if (GlobalWorldMapHandler.getAlly(1).getMovementDirection () == CharacterMovement.Direction.LEFT || GlobalWorldMapHandler.getAlly(1).getMovementDirection () == CharacterMovement.Direction.RIGHT) {
					if (GlobalWorldMapHandler.getAlly(2).getMovementDirection () == CharacterMovement.Direction.DOWN) {
						DrawObject (gameTime, sb, indexX, indexY, tilePaintRect, obj);
						GlobalWorldMapHandler.getAlly (1).reallyDraw (gameTime, sb);
						return true;
					}
				}
			}
			if (obj == GlobalWorldMapHandler.getPlayerObject() && GlobalWorldMapHandler.getAlly(0) != null && GlobalWorldMapHandler.getPlayerObject ().getIsMoving () && GlobalWorldMapHandler.getAlly (0).getIsMoving () && GlobalWorldMapHandler.getPlayerObject().getMovementDirection () == CharacterMovement.Direction.UP && GlobalWorldMapHandler.getAlly (0).getMovementDirection () == CharacterMovement.Direction.RIGHT) {
				DrawObject (gameTime, sb, indexX, indexY, tilePaintRect, obj);
				GlobalWorldMapHandler.getAlly (0).reallyDraw (gameTime, sb);
				return true;
			}
			if (obj == GlobalWorldMapHandler.getAlly(0) && GlobalWorldMapHandler.getAlly(1) != null && GlobalWorldMapHandler.getAlly (0).getIsMoving () && GlobalWorldMapHandler.getAlly (1).getIsMoving () && GlobalWorldMapHandler.getAlly (0).getMovementDirection () == CharacterMovement.Direction.UP && GlobalWorldMapHandler.getAlly (1).getMovementDirection () == CharacterMovement.Direction.RIGHT) {
				DrawObject (gameTime, sb, indexX, indexY, tilePaintRect, obj);
				GlobalWorldMapHandler.getAlly (1).reallyDraw (gameTime, sb);
				return true;
			}
			if (obj == GlobalWorldMapHandler.getAlly(1) && GlobalWorldMapHandler.getAlly(2) != null && GlobalWorldMapHandler.getAlly (1).getIsMoving () && GlobalWorldMapHandler.getAlly (2).getIsMoving () && GlobalWorldMapHandler.getAlly (1).getMovementDirection () == CharacterMovement.Direction.UP && GlobalWorldMapHandler.getAlly (2).getMovementDirection () == CharacterMovement.Direction.RIGHT) {
				DrawObject (gameTime, sb, indexX, indexY, tilePaintRect, obj);
				GlobalWorldMapHandler.getAlly (2).reallyDraw (gameTime, sb);
				return true;
			}
			return false;
		}

		private class WorldMapObjectList : List<WorldMapObject>
		{
			public WorldMapObjectList () : base() {
			}

		}

		/// <summary>
		/// Arguments of one DrawObjectsAtTile call, kept for the deferred pass at the end of Draw.
		/// </summary>
		private struct DrawObjectData {
			public GameTime gameTime;
			public SpriteBatch sb;
			public int indexX, indexY;
			public Rectangle tilePaintRect;
		}
	}
}
