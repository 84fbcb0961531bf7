using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests
{
    /// <summary>Parts 003, 004 and 005 as the phone stand-in starts them, and the game rules they rest on.</summary>
    public class PhoneAppTests
    {
        [Fact]
        public void Chapter3StartShowsThePageAndTheDancersFullHitPoints()
        {
            string output = Programs.Run(Programs.Exe("003_Chapter3", "Chapter3"), "screen\n");
            // The app writes 100 before anything else, ahead of the first screen dump;
            // Environment.NewLine is used because this output keeps its carriage returns.
            Assert.StartsWith("100" + Environment.NewLine + "== MainPage", output);
        }

        [Fact]
        public void GameEventsStartShowsItsPage()
        {
            string output = Programs.Run(Programs.Exe("004_WindowsPhoneApplication1", "WindowsPhoneApplication1"), "screen\n");
            Assert.Contains("== MainPage\nGAME EVENTS\nmain page\n", output.Replace("\r", ""));
        }

        [Fact]
        public void NavigationBarsOpensTheDoorToPage1AndClosesItOnTheWayBack()
        {
            // Expected trace: right after the tap, MainPage is still shown, turned to RotationY
            // 90; during wait 1 the app moves to Page1 and logs it; tapping Back logs leaving
            // Page1, and MainPage returns at RotationY 0; back on that first page closes the app,
            // so the last screen prints nothing.
            string output = Programs.Run(Programs.Exe("005_NavigationBars", "NavigationBars"),
                "tap navigateButton\nscreen\nwait 1\nscreen\ntap backButton\nscreen\nback\nscreen\n").Replace("\r", "");
            Assert.Equal(
                "== MainPage\n(RotationY 90)\nNAVIGATION BARS\nmain page\n[Go to page 1]\n" +
                "Navigated to page1.\nPage1 was loaded.\n" +
                "== Page1\nNAVIGATION BARS\npage 1\n[Back]\n" +
                "NavigatING from page1.\nNavigated From page1.\n" +
                "== MainPage\n(RotationY 0)\nNAVIGATION BARS\nmain page\n[Go to page 1]\n", output);
        }

        [Fact]
        public void Chapter3CombatantsFollowTheirAttackAndMoveRules()
        {
            var target = new Chapter3.Combatant { MaxHitpoints = 1000, ArmorClass = 4 };
            new Chapter3.Combatant { DamageClass = 10 }.Attack(target);
            int lost = 1000 - target.CurrentHitPoints;
            // Bounds as asserted: a hit loses a multiple of 6, at most 114 for one attack and 228
            // for the two-attack fighter.
            Assert.True(lost % 6 == 0 && lost >= 0 && lost <= 114, "base attack lost " + lost);

            target = new Chapter3.Combatant { MaxHitpoints = 1000, ArmorClass = 4 };
            new Chapter3.ReallyDangerousCombatant { DamageClass = 10 }.Attack(target);
            lost = 1000 - target.CurrentHitPoints;
            Assert.True(lost % 6 == 0 && lost >= 0 && lost <= 228, "two attacks lost " + lost);

            target = new Chapter3.Combatant { MaxHitpoints = 1000, ArmorClass = 10 };
            for (int i = 0; i < 10; i++) new Chapter3.Combatant { DamageClass = 4 }.Attack(target);
            // Against armor class 10, none of the ten attacks at damage class 4 costs a point.
            Assert.Equal(1000, target.CurrentHitPoints);

            target = new Chapter3.Combatant { MaxHitpoints = 1000, ArmorClass = 4 };
            new Chapter3.DrunkenCombatant { DamageClass = 10 }.Attack(target);
            Assert.Equal(999, target.CurrentHitPoints);
            // The drunk's attack costs exactly 1 point; 999 of 1000 is 99.9 percent, reported as
            // 99, so the percent is rounded down.
            Assert.Equal(99, target.HitPointPercent);

            var stationary = new Chapter3.StationaryCombatant();
            // MoveTo leaves a stationary fighter at X 0, takes an ordinary one all the way to (5,
            // 7), and keeps a drunk within 30 of the origin on both axes.
            stationary.MoveTo(new System.Windows.Point(5, 7));
            Assert.Equal(0, stationary.Location.X);
            var walker = new Chapter3.Combatant();
            walker.MoveTo(new System.Windows.Point(5, 7));
            Assert.Equal(7, walker.Location.Y);
            var drunk = new Chapter3.DrunkenCombatant();
            drunk.MoveTo(new System.Windows.Point(500, 700));
            Assert.True(drunk.Location.X < 30 && drunk.Location.Y < 30);
        }

        static string Broadcasts(Action play)
        {
            var lines = new StringWriter();
            var listener = new TextWriterTraceListener(lines);
            Trace.Listeners.Add(listener);
            // Trace.Listeners is shared by the whole process, so the listener is removed in
            // finally even when play throws.
            try { play(); } finally { Trace.Listeners.Remove(listener); }
            return lines.ToString().Replace("\r", "");
        }

        [Fact]
        public void GameFightersBroadcastHitsAndTheThirdHitKills()
        {
            var ann = WindowsPhoneApplication1.GameEngine.CreateCombatant();
            var bob = WindowsPhoneApplication1.GameEngine.CreateCombatant();
            ann.Name = "Ann";
            bob.Name = "Bob";
            bob.HitPoints = 100;
            string output = Broadcasts(() => { ann.Attack(bob); ann.Attack(bob); });
            // 100 minus two hits of 42 leaves 16, still alive.
            Assert.Equal(16, bob.HitPoints);
            // Each attack broadcasts the same two lines, so after two identical attacks the first
            // half of the output is one attack's text.
            Assert.Equal("[Game]: Ann hit Bob for 42 hitpoints.\n[Game]: Bob was hit for 42 by Ann\n", output.Substring(0, output.Length / 2));
            Assert.DoesNotContain("killed", output);
            output = Broadcasts(() => ann.Attack(bob));
            // A third hit of 42 takes Bob from 16 to -26, and only then is the kill broadcast.
            Assert.Equal(-26, bob.HitPoints);
            Assert.EndsWith("[Game]: Bob was hit for 42 by Ann\n[Game]: Ann killed Bob! OH NOEZ!!1ONE\n", output);
        }

        [Fact]
        public void GameTakeDamageAtZeroOrBelowRaisesKilledAndSilentFightersStaySilent()
        {
            var killer = new WindowsPhoneApplication1.Combatant();
            var victim = new WindowsPhoneApplication1.Combatant { HitPoints = 42 };
            int hits = 0, kills = 0;
            victim.OnHitByCombatant += (a, t, p) => hits += p;
            victim.OnGotKilled += (k, t) => { Assert.Same(killer, k); kills++; };
            string output = Broadcasts(() => victim.TakeDamage(killer, 42));
            // Damage equal to the remaining 42 points takes the victim to exactly 0, which still
            // raises OnGotKilled once; a Combatant made with new broadcasts nothing to Trace,
            // unlike those from CreateCombatant.
            Assert.Equal(new[] { 42, 1 }, new[] { hits, kills });
            Assert.Equal("", output);
        }

        [Fact]
        public void GameEngineRaisesStartStopAndPause()
        {
            var raised = "";
            WindowsPhoneApplication1.OnGameStartedDelegate started = t => raised += "start ";
            WindowsPhoneApplication1.OnGameFinishedDelegate finished = () => raised += "stop ";
            WindowsPhoneApplication1.OnGamePausedDelegate paused = () => raised += "pause";
            WindowsPhoneApplication1.GameEngine.OnGameStarted += started;
            WindowsPhoneApplication1.GameEngine.OnGameFinished += finished;
            WindowsPhoneApplication1.GameEngine.OnGamePaused += paused;
            WindowsPhoneApplication1.GameEngine.Start();
            WindowsPhoneApplication1.GameEngine.Stop();
            WindowsPhoneApplication1.GameEngine.Pause();
            // The handlers are removed before asserting because the events are static and would
            // otherwise still be called by later tests.
            WindowsPhoneApplication1.GameEngine.OnGameStarted -= started;
            WindowsPhoneApplication1.GameEngine.OnGameFinished -= finished;
            WindowsPhoneApplication1.GameEngine.OnGamePaused -= paused;
            Assert.Equal("start stop pause", raised);
        }
    }
}
