/*
 * A set of world-map scenery and interaction objects. Most are WorldMapObject subclasses: each
 * passes a tile footprint to the base constructor, answers getCollisionOnTile for the tiles it
 * covers, and draws into the pixelBounds rectangle it is given. The drawing offsets assume tiles
 * 90 pixels wide and 95 pixels high. Some objects react to the player: the sign, trophy case,
 * transition and King David stopper start top-level cutscenes through GlobalCutsceneHandler when
 * queried or walked on. Code that draws solid rectangles calls ScreenTransitions.ensureWhitePixel
 * before using whitePixel.
 */
using System;
using RPGEngine.overworld.mapgeneration;
using RPGEngine.cutscene;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.misc;

namespace RPGEngine.overworld.objects
{
    /// <summary>
    /// One-tile water corner that blocks movement. It fills the tile with a flat blue, lays the
    /// ripple sprite over it, then adds a 9x6 corner piece along the bottom edge.
    /// </summary>
    public class WorldMapWaterEdgeBackCorner : WorldMapObject
    {
        private bool landLeft;
		
		public WorldMapWaterEdgeBackCorner(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, bool landIsOnLeftSide) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
		{
			landLeft = landIsOnLeftSide;
		}

	    public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
		{
			return WorldMapCollision.Type.BLOCKED;
		}
		
		public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
		{
			// whitePixel is used on the next line, so it has to exist on this graphics device
			// first.
			ScreenTransitions.ensureWhitePixel(sb.GraphicsDevice);
			sb.Draw(ScreenTransitions.whitePixel, pixelBounds, new Color(26, 79, 128));
			sb.Draw(WorldSpriteHashtable.GetSprite("waterripple"), pixelBounds, Color.White);
			
			// The same corner sprite serves both sides. When land is on the left it is mirrored
			// and anchored at the bottom-left; otherwise it is drawn unflipped with its right edge
			// at the tile's right edge (X + Width - 9).
			if (landLeft)
			{
	            sb.Draw(WorldSpriteHashtable.GetSprite("wateredge-backcorner"), 
	                    new Rectangle(pixelBounds.X, pixelBounds.Y+pixelBounds.Height-6, 9, 6),
	                    null, Color.White, 0, new Vector2(0,0), SpriteEffects.FlipHorizontally, 0);
			}
			else
			{
	            sb.Draw(WorldSpriteHashtable.GetSprite("wateredge-backcorner"), 
	                    new Rectangle(pixelBounds.X+pixelBounds.Width-9, pixelBounds.Y+pixelBounds.Height-6, 9, 6),
	                    Color.White);
			}
		}
    }

    /// <summary>
    /// Walkable vertical bridge. The footprint starts one tile above the given point and is size +
    /// 2 tiles tall, so the two end caps get their own tiles. For example, size 3 at row 10 covers
    /// rows 9 to 13, five tiles in all.
    /// </summary>
    public class WorldMapRiverBridgeVertical : WorldMapObject
    {
        private int size;
		
		public WorldMapRiverBridgeVertical(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, int size) : base(layer, new Rectangle(topLeftPtX, topLeftPtY - 1, 1, size + 2))
		{
			this.size = size;
		}

	    public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
		{
			return WorldMapCollision.Type.OPEN;
		}
		
		public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
		{
            // The top cap fills the bottom 13 pixels of the first tile (82 + 13 = 95), so it meets
            // the first span segment.
            sb.Draw(WorldSpriteHashtable.GetSprite("riverbridge-topend"), new Rectangle(pixelBounds.X, pixelBounds.Y + 82, 90, 13), Color.White);
			
			for (int i = 0; i < size; i++)
			{
	            // Segment i starts one tile down plus i tiles. With size 3 the segments start at
	            // Y+95, Y+190 and Y+285.
	            sb.Draw(WorldSpriteHashtable.GetSprite("riverbridge"), new Rectangle(pixelBounds.X, pixelBounds.Y + 95 + 95*i, 90, 95), Color.White);
			}
			
            // The cap is anchored one tile above the bottom of pixelBounds. With size 3 and a
            // 475-pixel-high bounds (5 tiles), it starts at Y+380, just where the last segment
            // (Y+285 to Y+380) ends.
            sb.Draw(WorldSpriteHashtable.GetSprite("riverbridge-bottomend"), new Rectangle(pixelBounds.X, pixelBounds.Y + pixelBounds.Height - 95, 90, 14), Color.White);
		}
    }
    
    /// <summary>
    /// Walkable cave decoration. One big bone is always drawn, and type adds more pieces. Type 0
    /// adds a skull and a small bone, type 1 adds a mirrored big bone higher up, and type 2 adds a
    /// mirrored skull higher up. Any other value shows only the first bone.
    /// </summary>
    public class WorldMapCaveBones : WorldMapObject
    {
        private int type;
		public WorldMapCaveBones(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, int type) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
		{
		    this.type = type;
		}

	    public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
		{
			return WorldMapCollision.Type.OPEN;
		}
		
		public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
		{
		    sb.Draw(WorldSpriteHashtable.GetSprite("dragoncave-bigbone"), new Rectangle(pixelBounds.X + 49, pixelBounds.Y + 56, 23, 20), Color.White);
		    
		    if (type == 0)
		    {
			    sb.Draw(WorldSpriteHashtable.GetSprite("dragoncave-skull"), new Rectangle(pixelBounds.X + 6, pixelBounds.Y + 53, 28, 24), Color.White);
			    sb.Draw(WorldSpriteHashtable.GetSprite("dragoncave-smallbone"), new Rectangle(pixelBounds.X + 38, pixelBounds.Y + 54, 12, 11), Color.White);
			}
			else if (type == 1)
			{
			    sb.Draw(WorldSpriteHashtable.GetSprite("dragoncave-bigbone"), 
					new Rectangle(pixelBounds.X + 29, pixelBounds.Y + 32, 23, 20), null,
					Color.White, 0, Vector2.Zero, SpriteEffects.FlipHorizontally, 0);
			}
			else if (type == 2)
			{
		        sb.Draw(WorldSpriteHashtable.GetSprite("dragoncave-skull"), 
			        new Rectangle(pixelBounds.X + 6, pixelBounds.Y + 34, 28, 24), null,
					Color.White, 0, Vector2.Zero, SpriteEffects.FlipHorizontally, 0);
			}
		}
    }

    /// <summary>
    /// Walkable tile that draws a white glow fading in from the edge named by lightSrc. The glow is
    /// built from one-pixel strips.
    /// </summary>
    public class WorldMapLightExit : WorldMapObject
    {
        private CharacterMovement.Direction lightSrc;
        
		public WorldMapLightExit(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, CharacterMovement.Direction lightSource) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
		{
			lightSrc = lightSource;
		}

	    public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
		{
			return WorldMapCollision.Type.OPEN;
		}
		
		public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
		{
		    ScreenTransitions.ensureWhitePixel(sb.GraphicsDevice);
		    
		    int i = 1;
		    // Opacity runs 230, 227, ..., 2, which gives 77 strips. The glow is therefore 77
		    // pixels deep and gets more transparent further from the lit edge.
		    for (int opacity = 230; opacity > 0; opacity -= 3)
		    {
		        Rectangle r;
		        // UP starts at the top edge and steps down, DOWN starts at the bottom and steps
		        // up, and LEFT starts at the left edge. Any other value, RIGHT included, falls to
		        // the default and starts at the right edge.
		        switch (lightSrc)
                {
		            case CharacterMovement.Direction.UP:
		                r = new Rectangle(pixelBounds.X, pixelBounds.Y + i, 90, 1);
                        break;
		            case CharacterMovement.Direction.DOWN:
		                r = new Rectangle(pixelBounds.X, pixelBounds.Y + 95 - i, 90, 1);
                        break;
		            case CharacterMovement.Direction.LEFT:
		                r = new Rectangle(pixelBounds.X + i, pixelBounds.Y, 1, 95);
                        break;
                    default:
		                r = new Rectangle(pixelBounds.X + 90 - i, pixelBounds.Y, 1, 95);
                        break;
                }
                // opacity stays between 2 and 230 here, so the byte cast leaves it unchanged. Only
                // the alpha channel varies from strip to strip.
                sb.Draw(ScreenTransitions.whitePixel, r, new Color(255, 255, 255, (int)(byte)opacity));
                i++;
            }
		}
    }
	
    /// <summary>
    /// Blocking sign. Its cutscene is built once in the constructor, and every query replays that
    /// same instance.
    /// </summary>
    public class WorldMapSign : WorldMapObject
    {
		private SignQueryCutscene cutscene;
		
		public WorldMapSign(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, CutsceneText signQueryText) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
		{
		    this.cutscene = new SignQueryCutscene(signQueryText);
		}

	    public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
		{
			return WorldMapCollision.Type.BLOCKED;
		}
		
		public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
		{
		    sb.Draw(WorldSpriteHashtable.GetSprite("shadowcircle"), new Rectangle(pixelBounds.X + 6, pixelBounds.Y + 90, 78, 5), Color.White);
		    sb.Draw(WorldSpriteHashtable.GetSprite("sign"), new Rectangle(pixelBounds.X+6, pixelBounds.Y+25, 78, 70), Color.White);
		}

	    /// <summary>
	    /// Starts the sign text whatever the tile or facing direction, and always reports the query
	    /// as handled.
	    /// </summary>
	    public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
		{
			GlobalCutsceneHandler.startTopLevelCutscene(cutscene);
			return true;
		}
    }

    /// <summary>
    /// Cutscene that shows the one text block it was given in scene 0 and marks itself done in
    /// scene 1. Other scene IDs do nothing.
    /// </summary>
    public class SignQueryCutscene : CutsceneCutscene
    {
		private CutsceneText text;
		public SignQueryCutscene(CutsceneText text)
		{
		    this.text = text;
		}
		
	    protected override void onCutsceneSceneChange(int newSceneID)
	    {
	        switch (newSceneID)
	        {
	            case 0:
	                addToScene(text);
	                break;
                case 1:
	                setCutsceneDone();
	                break;
            }
        }
    }
	/// <summary>
	/// Invisible trigger that moves the party to another map. Its collision type is NPC_CANT_WALK,
	/// so the player can step onto it and fire onWalkOnTile.
	/// </summary>
	public class WorldMapTransition : WorldMapObject
	{
	    private MapID newMapID;
	    private int newMapX;
	    private int newMapY;
	    private CharacterMovement.Direction newMapFacing;
		public WorldMapTransition(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, MapID newMapID, int newMapX, int newMapY, CharacterMovement.Direction newMapFacing) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
		{
		    this.newMapID = newMapID;
		    this.newMapX = newMapX;
		    this.newMapY = newMapY;
		    this.newMapFacing = newMapFacing;
		}
	    public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
	    {
	        return WorldMapCollision.Type.NPC_CANT_WALK;
        }
        /// <summary>
        /// Steps, in order: the target map is looked up by ID, the party is placed on that map's
        /// player layer at the stored coordinates and facing, and a map-transition cutscene is
        /// started with the returned details.
        /// </summary>
        public override void onWalkOnTile(int X, int Y, CharacterMovement.Direction walkDirection)
        {
            //Set player at the new map spot
            WorldMap newMap = MapGenerator.getMapForID(newMapID);
            GlobalWorldMapDetails details = MapGenerator.addPartyToMap(newMap.getLayerAt(
                        MapGenerator.getPlayerLayerForMap(newMapID)), newMapX, newMapY, newMapFacing);
            CutsceneMapTransition transition = new CutsceneMapTransition(details, null);
            GlobalCutsceneHandler.startTopLevelCutscene(transition);
        }
    }

	/// <summary>
	/// Draws nothing. It only reports one collision type, BLOCKED unless the caller passes another,
	/// for every tile in the rectangle it is given.
	/// </summary>
	public class WorldMapInvisibleWall : WorldMapObject
	{
	    private WorldMapCollision.Type wallType;
		public WorldMapInvisibleWall(WorldMapLayer layer, Rectangle dimensions, WorldMapCollision.Type wallType = WorldMapCollision.Type.BLOCKED) : base(layer, dimensions)
		{
		    this.wallType = wallType;
		}
		
	    public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
	    {
		    return wallType;
        }
    }

	/// <summary>
	/// Walkable floor that tiles the nerotile sprite over its whole footprint. Width and height are
	/// stored in tiles, so a 2x3 rectangle gives six draws.
	/// </summary>
	public class WorldMapNeroPurpleFloor : WorldMapObject
	{
		int width;
		int height;
		public WorldMapNeroPurpleFloor(WorldMapLayer layer, Rectangle dimensions) : base(layer, dimensions)
		{
		    width = dimensions.Width;
		    height = dimensions.Height;
		}
		
	    public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
	    {
		    return WorldMapCollision.Type.OPEN;
        }

		public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
		{
		    // Each copy is offset by a whole tile: 90 pixels per column and 95 per row.
		    for (int x = 0; x < width; x++)
		    {
		        for (int y = 0; y < height; y++)
		        {
				    sb.Draw(WorldSpriteHashtable.GetSprite("nerotile"), new Rectangle(pixelBounds.X + 90*x,
				            pixelBounds.Y + 95*y, 90, 95), Color.White);
                }    
            }
		}
    }
    
    
	/// <summary>
	/// Walkable cloud. Type 1 gets a three-tile-wide footprint and the larger cloud1 sprite. Any
	/// other type gets two tiles and cloud2.
	/// </summary>
	public class WorldMapClouds : WorldMapObject
	{
	    private int type;
		public WorldMapClouds(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, int type) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, (type == 1) ? 3 : 2, 1))
		{
		    this.type = type;
		}
		
		public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
		{
		    if (type == 1)
		    {
				sb.Draw(WorldSpriteHashtable.GetSprite("cloud1"), new Rectangle(pixelBounds.X+20, pixelBounds.Y+4, 213, 84), Color.White);
			}
			else
			{
				sb.Draw(WorldSpriteHashtable.GetSprite("cloud2"), new Rectangle(pixelBounds.X+26, pixelBounds.Y+8, 133, 84), Color.White);
			}
		}
		
	    public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
	    {
		    return WorldMapCollision.Type.OPEN;
        }
    }

	public class WorldMapSandpatch : WorldMapObject
	{
		/// <summary>
		/// The footprint is two tiles tall. The sprite spans pixels 65 to 125, so it straddles the
		/// boundary between the two tiles at 95.
		/// </summary>
		public WorldMapSandpatch(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 2))
		{
		}
		
		public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
		{
			sb.Draw(WorldSpriteHashtable.GetSprite("sandpatch"), new Rectangle(pixelBounds.X, pixelBounds.Y+65, 90, 60), Color.White);
		}
		
	    public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
	    {
		    return WorldMapCollision.Type.OPEN;
        }
    }

	/// <summary>
	/// Fills a one-tile-high strip of width tiles with a vertical colour gradient from topCol to
	/// bottomCol.
	/// </summary>
	public class WorldMapGradientColour : WorldMapObject
	{
		Color topCol;
		Color bottomCol;
		public WorldMapGradientColour(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, int width, Color topColour, Color bottomColour) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, width, 1))
		{
			topCol = topColour;
			bottomCol = bottomColour;
		}
		
		public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
		{
			ScreenTransitions.ensureWhitePixel(sb.GraphicsDevice);
		    // Draws one full-width, one-pixel-high line per pixel row of pixelBounds.
		    for (int y = 0; y < pixelBounds.Height; y++)
		    {
				// The 1.0f factor forces float division; integer division would give 0 on every
				// row. The value runs from 0 on the top row to (Height-1)/Height on the last row.
				// For example, with Height 95 the last row uses 94/95, about 0.989.
				float relativePosition = 1.0f*y/(pixelBounds.Height);
				sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X, pixelBounds.Y + y, 
						pixelBounds.Width, 1), 
						StaticUtilities.colourInterpolation(topCol, bottomCol, relativePosition));
			}
		}
    }

    /// <summary>
    /// Trigger area that turns the player back while the bFollowKingDavid flag is set. walkDir is
    /// the direction the player is pushed in.
    /// </summary>
    public class WorldMapKingDavidStopper : WorldMapObject
	{
        private CharacterMovement.Direction walkDir;
		public WorldMapKingDavidStopper(WorldMapLayer layer, Rectangle rect, CharacterMovement.Direction reverseDir) : base(layer, rect)
		{
		    walkDir = reverseDir;
		}
		public override void onWalkOnTile(int X, int Y, CharacterMovement.Direction walkDirection)
		{
    		// With the flag cleared, walking here does nothing.
    		if (!StaticGameVariables.variables.bFollowKingDavid)
			    return;
			// A new WalkCutscene is built on each trigger, so no state carries over from earlier
			// ones.
			GlobalCutsceneHandler.startTopLevelCutscene(new WalkCutscene(walkDir));
		}
		
		/// <summary>
		/// Scene 0 shows King David's line. Scene 1 asks the player object to step once in dir and
		/// then ends the cutscene. The move is only attempted, and its result is not checked.
		/// </summary>
		private class WalkCutscene : CutsceneCutscene
		{
		    private CharacterMovement.Direction dir;
		    public WalkCutscene(CharacterMovement.Direction dir)
		    {
		        this.dir = dir;
		    }
	        protected override void onCutsceneSceneChange(int newSceneID)
	        {
	            switch (newSceneID)
	            {
	                case 0:
	                    CutsceneText text = new CutsceneText(TextOverlay.Background.NORMAL_BG, "King David");
	                    text.addSimpleLine("Where are you going?");
	                    text.addSimpleLine("Pistrello isn't this way!");
	                    addToScene(text);
	                    break;
	                case 1:
	                    switch (dir)
				        {
				            case CharacterMovement.Direction.DOWN:
					            GlobalWorldMapHandler.getPlayerObject().TryToMoveDown();
					            break;
				            case CharacterMovement.Direction.LEFT:
					            GlobalWorldMapHandler.getPlayerObject().TryToMoveLeft();
					            break;
				            case CharacterMovement.Direction.UP:
					            GlobalWorldMapHandler.getPlayerObject().TryToMoveUp();
					            break;
				            case CharacterMovement.Direction.RIGHT:
					            GlobalWorldMapHandler.getPlayerObject().TryToMoveRight();
					            break;
				        }
				        setCutsceneDone();
	                    break;
                }
            }
        }
    }
    
    /// <summary>
    /// Clock that is three tiles tall. The hands are set once from the local time when it is built
    /// and do not move afterwards. Update swings the pendulum.
    /// </summary>
    public class WorldMapGrandfatherClock : WorldMapObject
	{
	    private float pendulumRotation;
	    private float pendulumAcceleration;
	    private bool accelerationIncreasing;
	    private float minuteHandRotation;
	    private float hourHandRotation;
	    
		public WorldMapGrandfatherClock(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 3))
		{
		    pendulumRotation = 0;
		    // The swing starts with the pendulum moving at its full negative rate, and the rate
		    // begins to increase.
		    pendulumAcceleration = -0.01f;
		    accelerationIncreasing = true;
		    
		    DateTime now = DateTime.Now;
		    // The hour is reduced to 0 to 11. For example, at 15:30 hours is 3, the hour hand is
		    // at 3*30 + 30*0.5 = 105 degrees and the minute hand is at 180 degrees.
		    int hours = now.Hour%12;
		    int minutes = now.Minute;
		    //30 degrees per hour, 0.5 degrees per minute for hour hand
		    hourHandRotation = MathHelper.ToRadians(hours*30+minutes*.5f);
		    //6 degrees per minute for minute hand
		    minuteHandRotation = MathHelper.ToRadians(minutes*6);
		}
		
	    public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
	    {
	        // Only the bottom row (Y 2) blocks. The upper two rows are open, so the top of the
	        // clock can be walked behind.
	        if (Y == 2)
		        return WorldMapCollision.Type.BLOCKED;
	        else
	            return WorldMapCollision.Type.OPEN;
	    }

		public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
		{
		    ScreenTransitions.ensureWhitePixel(sb.GraphicsDevice);
		    // The dark backing goes down first, then the pendulum, then the clock body over both,
		    // then the hands on top. This order keeps the pendulum framed behind the body.
		    sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X+23, pixelBounds.Y + 130, 47, 133), new Color(63, 26, 12));
			// The pendulum is rotated about origin (12.5, 0). For a 25-pixel-wide sprite that is
			// the middle of its top edge, so it swings from the top.
			sb.Draw(WorldSpriteHashtable.GetSprite("grandfather-clock-pendulum"), 
				new Rectangle(pixelBounds.X+47, pixelBounds.Y+120, 25, 117), null,
				Color.White, pendulumRotation, new Vector2(12.5f, 0), SpriteEffects.None, 0);
			sb.Draw(WorldSpriteHashtable.GetSprite("grandfather-clock"), pixelBounds, Color.White);
			// Both hands use the same destination point (X+45, Y+84). Their origins sit near the
			// base of each hand, so both turn about a shared centre.
			sb.Draw(WorldSpriteHashtable.GetSprite("grandfather-clock-minute-hand"), 
				new Rectangle(pixelBounds.X+45, pixelBounds.Y+84, 8, 27), null,
				Color.White, minuteHandRotation, new Vector2(4, 26), SpriteEffects.None, 0);
			sb.Draw(WorldSpriteHashtable.GetSprite("grandfather-clock-hour-hand"), 
				new Rectangle(pixelBounds.X+45, pixelBounds.Y+84, 9, 18), null,
				Color.White, hourHandRotation, new Vector2(4.5f, 17), SpriteEffects.None, 0);
		}
		
		public override void Update(GameTime gameTime)
		{
		    // pendulumAcceleration is added to the angle on every call, so it works as the angular
		    // rate. The change is per call and does not depend on gameTime.
		    pendulumRotation += pendulumAcceleration;
		    
		    // The rate ramps by 0.0005 per call between -0.01 and +0.01, about 40 calls each way.
		    // It reverses direction once it reaches either limit, which makes the angle oscillate.
		    if (accelerationIncreasing)
		    {
		        if (pendulumAcceleration >= 0.01f)
		            accelerationIncreasing = false;
		        else
		            pendulumAcceleration += 0.0005f;
		    }
		    else
		    {
		        if (pendulumAcceleration <= -0.01f)
		            accelerationIncreasing = true;
		        else
		            pendulumAcceleration -= 0.0005f;
		    }
		}
    }
    
    /// <summary>
    /// Pushable 2x2 bookcase. The sprite name and moveSpeed are handed to WorldMapPushableObject,
    /// and every tile blocks.
    /// </summary>
    public class WorldMapPushableBookcase : WorldMapPushableObject
	{
		public WorldMapPushableBookcase(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 2, 2), "bookcase")
		{
		    moveSpeed = 2;
		}
		
	    public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
	    {
		    return WorldMapCollision.Type.BLOCKED;
		}
    }
    
    /// <summary>
    /// One-tile blocking chest of drawers. A dark rectangle is drawn first, inside the tile, and
    /// the sprite is drawn over it.
    /// </summary>
    public class WorldMapCastleDrawers : WorldMapObject
    {
        		public WorldMapCastleDrawers(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
		{
		}
		
	    public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
	    {
		    return WorldMapCollision.Type.BLOCKED;
		}
		
		public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
		{
		    ScreenTransitions.ensureWhitePixel(sb.GraphicsDevice);
		    sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X + 10, pixelBounds.Y + 75, 70, 19), new Color(36, 41, 46));
			sb.Draw(WorldSpriteHashtable.GetSprite("castledrawers"), pixelBounds, Color.White);
		}
    }
    
    /// <summary>
    /// One-tile blocking box, drawn as a sprite inset from the tile edges.
    /// </summary>
    public class WorldMapCardboardBox : WorldMapObject
    {
        		public WorldMapCardboardBox(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
		{
		}
		
	    public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
	    {
		    return WorldMapCollision.Type.BLOCKED;
		}
		
		public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
		{
			sb.Draw(WorldSpriteHashtable.GetSprite("cardboardbox"), new Rectangle(pixelBounds.X + 11, pixelBounds.Y + 37, 68, 57), Color.White);
		}
    }
    
    public class WorldMapPiano : WorldMapObject
    {
        
		/// <summary>
		/// The footprint is three tiles wide and two tall. The sprite starts 35 pixels right and 3
		/// pixels up from the top-left corner.
		/// </summary>
		public WorldMapPiano(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 3, 2))
		{
		}
		
	    public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
	    {
	        // Of the six tiles, only the bottom-right one (X 2, Y 1) can be walked on.
	        if (Y == 1 && X == 2)
		        return WorldMapCollision.Type.OPEN;
		    return WorldMapCollision.Type.BLOCKED;
		}
		
		public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
		{
			sb.Draw(WorldSpriteHashtable.GetSprite("piano"), new Rectangle(pixelBounds.X + 35, pixelBounds.Y - 3, 202, 199), Color.White);
		}
    }
    
    public class WorldMapArmchair : WorldMapObject
    {
        		public WorldMapArmchair(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
		{
		}
		
	    public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
	    {
	        return WorldMapCollision.Type.BLOCKED;
		}
		
		public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
		{
			// The sprite overhangs the tile slightly on every side: it starts 3 pixels left and
			// above and is 94x99.
			sb.Draw(WorldSpriteHashtable.GetSprite("ghostarmchair"), new Rectangle(pixelBounds.X - 3, pixelBounds.Y - 3, 94, 99), Color.White);
		}
    }
    
    /// <summary>
    /// Blocking 2x2 case. Its TrophyLook cutscene is built once and reused on every query.
    /// </summary>
    public class WorldMapTrophyCase : WorldMapObject
    {
        private TrophyLook look;
		public WorldMapTrophyCase(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 2, 2))
		{
		    look = new TrophyLook();
		}
		
	    public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
	    {
	        return WorldMapCollision.Type.BLOCKED;
		}
		
		public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
		{
			sb.Draw(WorldSpriteHashtable.GetSprite("trophycase"), pixelBounds, Color.White);
		}
		
	    public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
	    {
			// The text only starts when the query comes from DOWN. The other directions return
			// false, leaving the query unhandled.
			if (queryFrom == CharacterMovement.Direction.DOWN)
			{
			    GlobalCutsceneHandler.startTopLevelCutscene(look);
				return true;
			}
			else
				return false;
		}
		
	
		/// <summary>
		/// Scene 0 shows a fixed text block, with two empty lines as spacing under the first line.
		/// Scene 1 ends the cutscene.
		/// </summary>
		private class TrophyLook : CutsceneCutscene
		{
	        protected override void onCutsceneSceneChange(int newSceneID)
	        {
	            switch(newSceneID)
	            {
	                case 0:
				        CutsceneText text = new CutsceneText(TextOverlay.Background.NORMAL_BG, null);
				        text.addSimpleLine("Look at all these trophies!");
				        text.addSimpleLine("");
				        text.addSimpleLine("");
				        text.addSimpleLine("\"Gold Chef Award: Pizza Which Most Looks Like a");
				        text.addSimpleLine("Celebrity's Face\"");
				        text.addSimpleLine("\"Chess Championship: Best Dressed\"");
				        text.addSimpleLine("\"Nose Picking Championship: Greenest Mucus\"");
				        text.addSimpleLine("\"Nagging Masters: Loudest Sustained Voice\"");
				        addToScene(text);
				        break;
			        case 1:
				        setCutsceneDone();
				        break;
			    }
			}
		}
    }
    
    /// <summary>
    /// Blocking counter, one tile wide and height tiles tall. Each tile gets one copy of the
    /// counter sprite, mirrored when flip is set.
    /// </summary>
    public class WorldMapCounterVertical : WorldMapObject
    {
        bool flip;
		public WorldMapCounterVertical(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, int height, bool flip) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, height))
		{
		    this.flip = flip;
		}
		
	    public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
	    {
		    return WorldMapCollision.Type.BLOCKED;
		}
		
		public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
		{
		    // The height is read back from the base footprint rather than stored, so it always
		    // matches the rectangle passed to the constructor.
		    int height = getObjectTileDimensions().Height;
		    for (int i = 0; i < height; i++)
		    {
				sb.Draw(WorldSpriteHashtable.GetSprite("counter-vertical"), new Rectangle(pixelBounds.X, pixelBounds.Y + i*95, 90, 95), null, Color.White, 0, Vector2.Zero, flip? SpriteEffects.FlipHorizontally : SpriteEffects.None, 0);
			}
		}
    }
}
