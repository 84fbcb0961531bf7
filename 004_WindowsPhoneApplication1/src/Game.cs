using System.Diagnostics;
using System;

namespace WindowsPhoneApplication1
{
    public delegate void DidGetKilledDelegate(Combatant killer, Combatant target);
    public delegate void DidHitTargetDelegate(Combatant attacker, Combatant target, int hitPoints);

    public delegate void OnGameStartedDelegate(DateTime startTime);
    public delegate void OnGameFinishedDelegate();
    public delegate void OnGamePausedDelegate();
    
    public class Combatant
    {
        public event DidGetKilledDelegate OnGotKilled;
        public event DidHitTargetDelegate OnHitCombatant;
        public event DidHitTargetDelegate OnHitByCombatant;

        public int HitPoints { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Damage is fixed at 42 per attack, so a fighter starting at 100 hit points dies on the
        /// third hit (100, 58, 16, -26).
        /// </summary>
        public void Attack(Combatant target)
        {
            // Condition should be based on weapon range and combatant's position
            bool isTargetWithinRange = true;

            // This value can be damage points for a game character
            int hitPoints = 42;

            // We just need to make sure target is whithin range; other conditional logic
            // could be used here too for different kinds of attacks, weapons and so on.
            if (isTargetWithinRange)
            {
                NotifyHitCombatant(target, hitPoints);
                target.TakeDamage(this, hitPoints);
            }
        }

        public void TakeDamage(Combatant attacker, int hitPoints)
        {
            // No lower bound, so hit points go negative; 30 minus a 42-point hit leaves -12.
            HitPoints -= hitPoints;
            // Hit is reported before the death check, so listeners always see the hit message
            // ahead of the kill message.
            NotifyHitByCombatant(attacker, hitPoints);

            // Condition for dead, based on hit points or some event in game.
            // You can also have a gun touch the character and finish him with
            // a single shot (Hey Call of Duty!).

            // If this person is dead, raise OnGotKilled event.
            if (HitPoints <= 0)
            {
                // Each hit while at or below zero raises this again, so a dead fighter can be
                // reported killed more than once.
                NotifyGotKilled(attacker);
            }
        }

        private void NotifyHitByCombatant(Combatant attacker, int hitPoints)
        {
            if (OnHitByCombatant != null)
            {
                // The null check avoids invoking an event with no subscribers, which would throw.
                OnHitByCombatant(attacker, this, hitPoints);
            }
        }
        private void NotifyGotKilled(Combatant attacker)
        {
            if (OnGotKilled != null)
            {
                OnGotKilled(attacker, this);
            }
        }

        private void NotifyHitCombatant(Combatant target, int hitPoints)
        {
            if (OnHitCombatant != null)
            {
                OnHitCombatant(this, target, hitPoints);
            }
        }
    }

    public static class GameEngine
    {
        public static event OnGameStartedDelegate OnGameStarted;
        public static event OnGameFinishedDelegate OnGameFinished;
        public static event OnGamePausedDelegate OnGamePaused;
        public static event Action<DateTime> OnGameResumed;

        /// <summary>
        /// With no subscribers, Start, Stop and Pause do nothing.
        /// </summary>
        public static void Start()
        {
            if (OnGameStarted != null)
                OnGameStarted(DateTime.Now);
        }

        public static void Stop()
        {
            if (OnGameFinished != null)
                OnGameFinished();
        }

        public static void Pause()
        {
            if (OnGamePaused != null)
                OnGamePaused();
        }

        /// <summary>
        /// Every fighter made here reports to the engine's broadcast handlers; fighters built with
        /// new Combatant() directly stay silent.
        /// </summary>
        public static Combatant CreateCombatant()
        {
            // Name and HitPoints start as null and 0; set them before combat, since TakeDamage on
            // a fresh fighter kills it at once.
            Combatant c = new Combatant();

            c.OnGotKilled += new DidGetKilledDelegate(c_OnGotKilled);
            c.OnHitByCombatant += new DidHitTargetDelegate(c_OnHitByCombatant);
            c.OnHitCombatant += new DidHitTargetDelegate(c_OnHitCombatant);

            return c;
        }

        static void c_OnHitCombatant(Combatant attacker, Combatant target, int hitPoints)
        {
            // A null Name concatenates as an empty string rather than throwing.
            BroadCast(attacker.Name + " hit " + target.Name + " for " + hitPoints.ToString() + " hitpoints.");
        }

        static void c_OnHitByCombatant(Combatant attacker, Combatant target, int hitPoints)
        {
            BroadCast(target.Name + " was hit for " + hitPoints.ToString() + " by " + attacker.Name);
        }

        static void c_OnGotKilled(Combatant killer, Combatant target)
        {
            BroadCast( killer.Name + " killed " + target.Name + "! OH NOEZ!!1ONE");
        }

        // You can implement this method to print details using log, debugger, console or some
        // other mechanism. Once this pattern is clear, you can implement your own.
        private static void BroadCast(string msg)
        {
            // Debug.WriteLine output appears only in debug builds with a listener attached, such
            // as the debugger output window.
            Debug.WriteLine("[Game]: " + msg);
        }

    }
}
