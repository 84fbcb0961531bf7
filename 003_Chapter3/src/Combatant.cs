using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;


namespace Chapter3
{
    /// <summary>
    /// Base fighter: moves, attacks with a random multiplier, and loses hit points through
    /// TakeDamage.
    /// </summary>
    public class Combatant : ITakesDamage
    {
        private int maxHitpoints;

        // One generator for every attack: generators made within the same clock tick share their
        // seed and would roll the same.
        private static readonly Random random = new Random();

        /// <summary>
        /// A fighter starts at its maximum: setting it, as an object initializer does after the
        /// constructor, also sets CurrentHitPoints.
        /// </summary>
        public int MaxHitpoints
        {
            get { return maxHitpoints; }
            set { maxHitpoints = value; CurrentHitPoints = value; }
        }
        public int CurrentHitPoints { get; private set; }
        public int ArmorClass { get; set; }
        public int DamageClass { get; set; }
        public string Name { get; set; }

        public Point Location { get; protected set; }

        public Combatant():base()
        {
        }

        public int HitPointPercent
        {
            get 
            {
                double ratio = (double)CurrentHitPoints 
                             / MaxHitpoints;

                // The ratio is floored, so 999 of 1000 hit points reports 99, not 100.
                return (int)Math.Floor(ratio * 100);
            }
        }

        public virtual void MoveTo(Point newLocation)
        {
            Location = newLocation;
            Debug.WriteLine(
                "Combatant {0} just moved to ({1},{2})",
                Name, Location.X, Location.Y);
        }

        public virtual void Attack(Combatant target)
        {
            // Next(20) yields 0 to 19, so a hit may do nothing. With DamageClass 10 and ArmorClass
            // 4, damage ranges from 0 to 114; armour at or above DamageClass leaves the target unhurt.
            int damage = Math.Max(0, DamageClass - target.ArmorClass) 
                        * random.Next(20);

            target.TakeDamage(damage);
        }

        /// <summary>
        /// No clamp is applied, so CurrentHitPoints may go below zero.
        /// </summary>
        public void TakeDamage(int hitPoints)
        {
            CurrentHitPoints -= hitPoints;
        }
    }
}
