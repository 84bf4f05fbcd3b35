/*
 * Holds the root object written to and read from each save slot as XML: up to four party members
 * plus the game-variables object.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using RPGEngine.battle;

namespace RPGEngine.save
{
    public class SaveGameData
    {
        public BattleAlly[] alliesData;
        
        public GameVariables pointerToStaticVariables;
    }
}
