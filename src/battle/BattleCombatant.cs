using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.audio;
using RPGEngine.misc;

namespace RPGEngine.battle
{
    /// <summary>
    /// Shared stats and status for everyone in a battle; subclasses override the turn and animation
    /// hooks.
    /// </summary>
    public class BattleCombatant
    {
        public enum StatusEffect
        {
            NONE, SLEEP, POISON, ONE_HIT_KO
        };

        //This is the battle speed. All combatants act based off speed, first in the battle, then outwards.
        protected int speed;
        //Current and maximum hit points
        protected int hp;
        protected int maxhp;
        //This just shows whether or not this ally is its turn, doesn't tell you what they're doing.
        public byte turnCounter;
        //This is the name to put up on the battle menu
        protected string name;
        //This is how good an enemy is at attacking.
        protected int attack;
        //This is how good an enemy is at avoiding attacks.
        protected int defence;
        //If an ally uses the electro-magnet sword move, his defence and attack will go up a bit.
        protected int attackModifier;
        protected int defenceModifier;
        protected int attackItemModifier;
        protected StatusEffect currentStatus;
        //This is how much of an ally image we will draw on the battle battle menu
        //It should come from the battlecombanats that are supposed to be the allies./
        protected Rectangle combatantDrawRect;
        private bool isResilient;
        private int sleepCounter;
        protected Vector2 sleepyZOffset;
        private SleepZAnimation sleepyZs;

        /// <summary>
        /// This overload leaves name, hp and maxhp at their defaults, so the combatant counts as
        /// dead because hp is zero.
        /// </summary>
        public BattleCombatant(Rectangle adrawrect)
        { //this is a default dummy of an ally.
            attack = 0;
            defence = 0;
            speed = 0;
            turnCounter = 0;
            combatantDrawRect = adrawrect;
            // Places the sleep Zs three quarters across and a quarter down the sprite; for a 271
            // by 280 rect at 0,0 this is 203,70.
            sleepyZOffset = new Vector2(adrawrect.X + ((adrawrect.Width * 3) / 4), adrawrect.Y + (adrawrect.Height / 4));
            InitCommon();
        }
        
        public BattleCombatant(string aname, int ahp, int amaxhp, int aattack, int adefence, int aspeed, Rectangle adrawrect)
        {
            hp = ahp;
            maxhp = amaxhp;
            speed = aspeed;
            turnCounter = 0;
            name = aname;
            attack = aattack;
            defence = adefence;
            combatantDrawRect = adrawrect;
            sleepyZOffset = new Vector2(adrawrect.X + ((adrawrect.Width * 3) / 4), adrawrect.Y + (adrawrect.Height / 4));
            InitCommon();
        }

        private void InitCommon() {
            attackModifier = 0;
            defenceModifier = 0;
            attackItemModifier = 0;
            currentStatus = StatusEffect.NONE;
            sleepCounter = 0;
            isResilient = false;
            sleepyZs = null;
        }
        
        public Rectangle getDrawRect()
        {
            return combatantDrawRect;
        }
        
        public virtual int getSpeed()
        {
            return speed;
        }
        
        public void setSpeed(int speed)
        {
            this.speed = speed;
        }
        
        /// <summary>
        /// The item bonus is kept apart from attackModifier so the clamp in changeAttackModifier
        /// never limits it.
        /// </summary>
        public int getAttack(bool applyModifier)
        {
            if (applyModifier)
                return attack + attackModifier + attackItemModifier;
            return attack;
        }
        
        public virtual int getDefence(bool applyModifier)
        {
            if (applyModifier)
                return defence + defenceModifier;
            return defence;
        }
        
        public void setAttack(int attack)
        {
            this.attack = attack;
        }
        
        public void setDefence(int defence)
        {
            this.defence = defence;
        }

        /// <returns> The new value of this attack stat change </returns>
        public int changeAttackModifier(int constantChange, float asPercentageOfStat, bool isItem) {
            if (isItem) {
                attackItemModifier += (int)Math.Ceiling(asPercentageOfStat * (float)attack) + constantChange;
                return attackItemModifier;
            }

            int prevValue = attackModifier;
            // Up to about +40% and -40% attack
            attackModifier += (int)Math.Ceiling(asPercentageOfStat * (float)attack) + constantChange;
            // For attack 7 the limit is plus or minus 0.37*7+1 = 3.59, which truncates to 3 after
            // the cast.
            attackModifier = (int)MathHelper.Clamp(
                (float)attackModifier,
                -(0.37f * (float)attack) - 1f,
                (0.37f * (float)attack) + 1f);
            return attackModifier - prevValue;
        }

        /// <returns> The new value of this defence stat change </returns>
        public int changeDefenceModifier(int constantChange, float asPercentageOfStat) {
            int prevValue = defenceModifier;
            // Up to about +35% and -35% defence
            defenceModifier += (int)Math.Ceiling(asPercentageOfStat * (float)defence) + constantChange;
            defenceModifier = (int)MathHelper.Clamp(
                (float)defenceModifier,
                -(0.35f * (float)defence) - 1f,
                (0.35f * (float)defence) + 1f);
            return defenceModifier - prevValue;
        }

        public void resetModifiers() {
            attackModifier = 0;
            defenceModifier = 0;
            attackItemModifier = 0;
        }

        /// <summary>
        /// Values of zero or below become 1 for a resilient combatant; otherwise hp becomes 0 and
        /// the status clears. Values above maxhp are capped.
        /// </summary>
        public int currentHP
        {
            set
            {
                hp = value;
                if (hp <= 0)
                {
                    if (isResilient)
                    {
                        hp = 1;
                    }
                    else
                    {
                        hp = 0;
                        setCurrentStatus(StatusEffect.NONE);
                    }
                    return;
                }
                if (hp > maxhp)
                {
                    hp = maxhp;
                }
            }
            get { return hp; }
        }

        public void setResilience(bool aresilient) {
            isResilient = aresilient;
        }

        public bool getResilience() {
            return isResilient;
        }

        /// <summary>
        /// Lowering maxHP does not cut current hp down to it; only the next hp assignment does.
        /// </summary>
        public int maxHP
        {
            get { return maxhp; }
            set { maxhp = value; }
        }

        public string battleName
        {
            get { return name; }
            set { name = value; }
        }

        public string getName()
        {
            return battleName;
        }

        public StatusEffect getCurrentStatus() {
            return currentStatus;
        }

        public void setCurrentStatus(StatusEffect effect) {
            // The counter is only rolled when sleep begins, so putting an already sleeping
            // combatant to sleep does not extend it. Next(2, 6) gives 2 to 5.
            if (effect != currentStatus && effect == StatusEffect.SLEEP) {
                sleepCounter = StaticUtilities.getRNG().Next(2, 6);
            }
            currentStatus = effect;
        }

        public int clockSleepCounter() {
            sleepCounter--;
            return sleepCounter;
        }

        public virtual int getChanceOfSleep() {
            return 65;
        }

        public virtual void doTurnAction()
        {
            
        }

        public virtual bool getTurnFinished()
        {
            return true;
        }

        /// <summary>
        /// The impact sound plays before hp changes; the base class has no animation, so
        /// damageAnimationDone is at once true.
        /// </summary>
        public virtual void doDamageAnimation(int deltaHP) {
            MusicHandler.playBattleImpact();
            changeHP(-deltaHP);
        }

        public virtual bool damageAnimationDone()
        {
            return true;
        }

        public virtual void doPoisonDamage()
        {
            
        }

        public virtual void doWakeUp()
        {
            setCurrentStatus(StatusEffect.NONE);
        }

        public bool canDoAttack() {
            return (!isDead() && currentStatus != StatusEffect.SLEEP);
        }

        public bool isDead()
        {
            // Only exactly zero counts as dead; the hp setter never leaves a value below zero.
            return this.hp == 0;
        }

        public void changeHP(int deltaHP)
        {
            this.currentHP = hp + deltaHP;
        }

        public int damageFormula(int attackstat, int movepower)
        {
            // Example: attack 7, power 30, defence 13 gives sqrt(14) truncated to 3, so 15*3*7*30
            // / (255*13) = 9450/3315 = 2. A modified defence below 1 is treated as 1.
            int dmg = ((15 * (int)(Math.Sqrt(attackstat * 2))) * attackstat * movepower) / (255 * Math.Max(1, getDefence(true)));
            // Every hit does at least 1 damage.
            if (dmg < 1)
                return 1;
            return dmg;
        }
        
        public virtual void Update(GameTime gameTime) {
            // The Zs animation is made once on falling asleep and dropped when sleep ends or the
            // combatant dies.
            if (currentStatus == StatusEffect.SLEEP && sleepyZs == null) {
                sleepyZs = new SleepZAnimation((int)sleepyZOffset.X, (int)sleepyZOffset.Y, false);
            } else if (currentStatus != StatusEffect.SLEEP || isDead()) {
                if (sleepyZs != null) {
                    sleepyZs = null;
                }
            }
            if (sleepyZs != null)
                sleepyZs.Update(gameTime);
        }
        
        public virtual void Draw(GameTime gameTime, SpriteBatch sb)
        {
            if (sleepyZs != null)
                sleepyZs.Draw(gameTime, sb);
        }
    }
}
