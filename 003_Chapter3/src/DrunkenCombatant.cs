/*
 * A Combatant whose every attack does exactly one hit point, whatever its DamageClass or the
 * target's armour, and whose moves ignore the requested point and land at random.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;


namespace Chapter3
{
    public class DrunkenCombatant : Combatant
    {
        public override void Attack(Combatant target)
        {
            target.TakeDamage(1);
        }

        public override void MoveTo(Point newLocation)
        {
            Random randomNumberGenerator = 
                    new Random();

            // NextDouble returns [0, 1), so each coordinate falls in [0, 30).
            Point location = new Point(
                    randomNumberGenerator.NextDouble() * 30,
                    randomNumberGenerator.NextDouble() * 30);

            this.Location = location;
        }
    }
}
