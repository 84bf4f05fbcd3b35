/*
 * A non-player character that spins while it moves. Each Update while moving advances a frame
 * counter modulo 5. Whenever the counter wraps to 0, the facing turns one step counter-clockwise,
 * from UP to LEFT to DOWN to RIGHT. Drawing uses this spin facing instead of the real walking
 * direction. It falls back to the base sprite when the character is still.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.objects
{
   public class ZombieSpinningJennySprite : WorldMapNonPlayerObject
   {
      /// <summary>
      /// Neither field is reset when movement stops, so the spin resumes from the same facing and
      /// frame the next time the character moves.
      /// </summary>
      CharacterMovement.Direction currentDir;
      byte currentFrame;

      public ZombieSpinningJennySprite(WorldMapLayer layer, int X, int Y) :
      base(layer, X, Y, new WorldMapCharacterFrames("spinningjenny-down"), false)
      {
         currentDir = CharacterMovement.Direction.UP;
         currentFrame = 0;
      }

      public override void Update(GameTime gameTime)
      {
         base.Update(gameTime);
         if (isMoving)
         {
            // The counter runs 1, 2, 3, 4, 0, so the facing changes every fifth moving Update, and
            // a full turn takes 20.
            currentFrame = (byte)((currentFrame + 1) % 5);
            if (currentFrame == 0)
               switch (currentDir)
               {
               case CharacterMovement.Direction.UP:
                  currentDir = CharacterMovement.Direction.LEFT;
                  break;
               case CharacterMovement.Direction.LEFT:
                  currentDir = CharacterMovement.Direction.DOWN;
                  break;
               case CharacterMovement.Direction.DOWN:
                  currentDir = CharacterMovement.Direction.RIGHT;
                  break;
               case CharacterMovement.Direction.RIGHT:
                  currentDir = CharacterMovement.Direction.UP;
                  break;
               default:
                  break;
               }
         }
      }

      protected override void drawCharacterSprite(SpriteBatch sb, Rectangle pixelBounds, Color tint)
      {
         // ignore character direction
         if (!isMoving)
         {
            // While the character stands still, the base class draws it from the frames given to
            // the constructor.
            base.drawCharacterSprite(sb, pixelBounds, tint);
            return;
         }

         // There is no right-facing sprite, so RIGHT draws the left sprite mirrored horizontally.
         switch (currentDir)
         {
         case CharacterMovement.Direction.UP:
            sb.Draw(WorldSpriteHashtable.GetSprite("spinningjenny-up"), pixelBounds, tint);
            break;
         case CharacterMovement.Direction.DOWN:
            sb.Draw(WorldSpriteHashtable.GetSprite("spinningjenny-down"), pixelBounds, tint);
            break;
         case CharacterMovement.Direction.LEFT:
            sb.Draw(WorldSpriteHashtable.GetSprite("spinningjenny-left"), pixelBounds, tint);
            break;
         case CharacterMovement.Direction.RIGHT:
            sb.Draw(WorldSpriteHashtable.GetSprite("spinningjenny-left"), pixelBounds, null, tint, 0, Vector2.Zero, SpriteEffects.FlipHorizontally, 0);
            break;
         default:
            break;
         }
      }
   }
}
