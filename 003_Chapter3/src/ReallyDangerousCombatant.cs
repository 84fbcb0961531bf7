/*
 * A Combatant whose attack runs the base attack twice with separate rolls, so one call can do
 * twice the damage.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;


namespace Chapter3
{
    public class ReallyDangerousCombatant : Combatant
    {
        public override void Attack(Combatant target)
        {
            base.Attack(target);
            base.Attack(target);
        }
    }
}
