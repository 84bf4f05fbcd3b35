/*
 * Sleeping 2x2 boss on the overworld that snores in a loop until it is queried from its blocked
 * row, then wakes, plays a waking animation and runs a cutscene that starts the boss battle.
 * Update drives a frame counter that Draw reads to pick body, head and snot sprites; doQueryOnTile
 * flips the object to awake, resets the counter and hands control to DragonBossCutscene, which
 * steps through a delay, the battle transition, the battle and the return, and on a win removes
 * the sprite from the map.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.objects
{
    public class WorldMapDragonSprite : WorldMapObject
    {
        private bool isAwake;
        private int frame;//animation frame

        //boss sprite for Steve
        public WorldMapDragonSprite(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 2, 2))
        {
            isAwake = false;
            frame = 0;
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            // Row 0 of the object blocks movement and any other row lets the player through.
            if (Y == 0) { return WorldMapCollision.Type.BLOCKED; } //only the bottom 2 tiles are solid

            return WorldMapCollision.Type.OPEN; //head
        }

        public override void Update(GameTime gameTime)
        {
            //if asleep, snoooozze
            if (isAwake)
            {//if awake, wake up, then hack cough out obstructions then wake up again after the cutscene
                // Awake, the counter climbs to 130 and stays there, so the last head frame holds;
                // asleep, it wraps from 129 back to 0 to loop the snore.
                if (frame < 130)
                    frame++;
            }
            else  //recycle snore frames until number of frames < 130
                frame = (frame + 1) % 130;
        }

        //touching the bottom part the first time will trigger a cutscene of the sprite waking up, then starting a boss battle
        public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
        {
            // Only row 0 reacts: it wakes the dragon, restarts the counter at 0 so the waking
            // animation in Draw plays from its start, and begins the boss cutscene; other rows
            // return false.
            if (Y == 0)
            {
                isAwake = true;
                frame = 0;
                cutscene.GlobalCutsceneHandler.startTopLevelCutscene(new DragonBossCutscene(this));
                return true;
            }

            return false;
        }
        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            if (isAwake)
            {
                string headImg = "dragonsprite-head-1";

                // Head frame by counter: 31-34, 41-49 and 56-74 show head-2, 91-119 and 126 on
                // show head-3, and every other value keeps head-1; the body stays on body-1.
                if (frame > 30 && frame < 35)
                    headImg = "dragonsprite-head-2";
                else if (frame > 40 && frame < 50)
                    headImg = "dragonsprite-head-2";
                else if (frame > 55 && frame < 75)
                    headImg = "dragonsprite-head-2";
                else if (frame > 90 && frame < 120)
                    headImg = "dragonsprite-head-3";
                else if (frame > 125)
                    headImg = "dragonsprite-head-3";

                sb.Draw(WorldSpriteHashtable.GetSprite("dragonsprite-body-1"), new Rectangle(pixelBounds.X, pixelBounds.Y + 25, 108 , 135), Color.White); //at least I resized the pictures, so I don't have to multiply by 
                sb.Draw(WorldSpriteHashtable.GetSprite(headImg), new Rectangle(pixelBounds.X + 58, pixelBounds.Y+21, 119 , 122), Color.White);
            }
            else
            {
                int snoreframe = 0;
                // Snore phase from the 130-frame loop: 0-49 is phase 0, 50-64 phase 1, 65-114
                // phase 2, 115-129 phase 1 again; for example frame 70 gives phase 2, the largest
                // body and the smallest snot.
                if ((frame >= 115 && frame < 130) || (frame >= 50 && frame < 65))
                    snoreframe = 1;
                else if (frame >= 65)
                    snoreframe = 2;

                switch (snoreframe)
                {
                    case 0:
                        sb.Draw(WorldSpriteHashtable.GetSprite("dragonsprite-body-1"), new Rectangle(pixelBounds.X, pixelBounds.Y + 25, 108 , 135), Color.White);
                        break;
                    case 1:
                        sb.Draw(WorldSpriteHashtable.GetSprite("dragonsprite-body-2"), new Rectangle(pixelBounds.X, pixelBounds.Y + 22, 113 , 138), Color.White);
                        break;
                    case 2:
                        sb.Draw(WorldSpriteHashtable.GetSprite("dragonsprite-body-3"), new Rectangle(pixelBounds.X, pixelBounds.Y + 20, 116 , 140), Color.White);
                        break;
                }
                
                sb.Draw(WorldSpriteHashtable.GetSprite("dragonsprite-head-1"), new Rectangle(pixelBounds.X + 58, pixelBounds.Y + 21, 119 , 122), Color.White);

                 //show snot with snoring
                switch(snoreframe)
                {
                    case 0:
                        sb.Draw(WorldSpriteHashtable.GetSprite("dragonsprite-snot-3"), new Rectangle(pixelBounds.X + 30, pixelBounds.Y + 64, 38, 32), Color.White);
                        break;
                    case 1:
                        sb.Draw(WorldSpriteHashtable.GetSprite("dragonsprite-snot-2"), new Rectangle(pixelBounds.X + 36, pixelBounds.Y + 70, 32 , 26), Color.White);
                        break;
                    case 2:
                        sb.Draw(WorldSpriteHashtable.GetSprite("dragonsprite-snot-1"), new Rectangle(pixelBounds.X + 41, pixelBounds.Y + 76, 27 , 20), Color.White);
                        break;
                }
            }
        }

        /// <summary>
        /// Scripted sequence tied to the sprite that started it; onCutsceneSceneChange adds the
        /// step for each scene ID as the cutscene advances.
        /// </summary>
        private class DragonBossCutscene : RPGEngine.cutscene.CutsceneCutscene
        {
            WorldMapObject bossSprite;

            public DragonBossCutscene(WorldMapObject dragonSprite)
            {
                bossSprite = dragonSprite;
            }

            protected override void onCutsceneSceneChange(int newSceneID)
            {
                switch (newSceneID)
                {
                    case 0:
                        addToScene(new cutscene.CutsceneTimeDelay(2600)); //wait for the earlier animation to be done
                        break;
                    case 1:
                        addToScene(new cutscene.CutsceneBattleTransition()); 
                        break;
                    case 2:
                        // Replaces any previous battle machine, adds the dragon enemy at (450,
                        // 160), then switches the game state so the battle runs.
                        battle.GlobalBattleHandler.machine = new RPGEngine.battle.BattleStateMachine(false); //do NOT draw the underlying world missions
                        //when Liam is created, all the UI hooks get sent right
                        battle.GlobalBattleHandler.machine.enemies.Add(new battle.EnemyDragonSteve(450, 160));
                        Game1.currentState = Game1.GameState.BATTLE;
                        break;
                    case 4:
                        // Only a win sets the defeated flag, heals the party and takes the dragon
                        // off the map; on any other result the sprite stays on the map.
                        if (battle.GlobalBattleHandler.battleResult == battle.BattleStateMachine.BattleResult.WIN)
                        {   
                            StaticGameVariables.variables.bDefeatedDragonSteve = true;
                            battle.GlobalBattleHandler.doFullPartyHeal();
                            bossSprite.removeObjectFromMap();
                            // The cutscene drops its reference once the sprite has been removed
                            // from the map.
                            bossSprite = null;
                        }
                        // The battle transition overlay is removed before the 15-frame return
                        // transition is queued.
                        GlobalWorldMapHandler.removeBattleTransition();
                        addToScene(new cutscene.CutsceneScreenTransition(15, false, false)); //unfade back into the overworld
                        break;
                    case 5:
                        setCutsceneDone();
                        break;
                }
            }
        }
    }
}
