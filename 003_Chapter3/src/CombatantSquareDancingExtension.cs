/*
 * Lets any Combatant be called as dancer.SquareDance(), an extension method that derives four
 * points from the dancer's Location, each one unit off the last.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;


namespace Chapter3
{
public static class CombatantSquareDancingExtension
{
    public static void SquareDance(this Combatant dancer)
    {
        // north
        Point point = dancer.Location;
        // From (5,5): north (5,4), then (4,4), (4,5), and back to (5,5).
        Point north = new Point(point.X, point.Y - 1);

        // east
        Point east = new Point(north.X - 1, north.Y);

        // south
        Point south = new Point(east.X, east.Y + 1);

        // west
        Point west = new Point(south.X + 1, south.Y);

    }
}
}
