/*
 * On construction, the page builds a Combatant with 1000 hit points, runs its square dance and
 * writes its health percentage to the debug output.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Diagnostics;
using Microsoft.Phone.Controls;

namespace Chapter3
{
    public partial class MainPage : PhoneApplicationPage
    {
        // Constructor
        public MainPage()
        {
            InitializeComponent();

            // neat!  versatile!  can you think of good uses?
            Combatant dancer = new Combatant() { MaxHitpoints = 1000 };
            dancer.SquareDance();

            // No damage has been taken, so 1000/1000 gives 100.
            Debug.WriteLine(dancer.HitPointPercent);
        }
    }
}
