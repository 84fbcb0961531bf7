using System;
using System.Linq;
using GalaSoft.MvvmLight.Messaging;
using Mnemuse.Messages;
using Mnemuse.ViewModel;
using Xunit;

namespace Tests
{
    /// <summary>Part 002: the on-phone test app as the phone stand-in starts it, and the Mnemuse view models.</summary>
    public class MnemuseTests
    {
        [Fact]
        public void TestAppRunsTheThreeTestsAndBackClosesIt()
        {
            string output = Programs.Run(Programs.Exe("002_MnemuseTests", "Mnemuse.Tests"), "screen\nback\nscreen\n").Replace("\r", "");
            string screen = output.Substring(output.IndexOf("== TestPage", StringComparison.Ordinal));
            // The passing lines are sorted before they are compared, so the order in which the
            // three tests ran does not matter.
            Assert.Equal(new[] { "AddCommandExecuteAddsBook passed", "AlwaysTrue passed", "RemoveCommandExecuteSendsMessage passed" },
                screen.Split('\n').Where(line => line.EndsWith(" passed")).OrderBy(line => line));
            // Ending with the summary means nothing was printed after it, so the second screen
            // gave no output once back had closed the app.
            Assert.EndsWith("\n3 passed, 0 failed\n", screen);
        }

        [Fact]
        public void MainViewModelLoadsAddsAndRemovesBooksThroughTheMock()
        {
            ViewModelLocator.ServiceProvider = new Mnemuse.Tests.Mocks.MockMnemuseServiceProvider();
            ViewModelLocator.CreateMain();
            MainViewModel main = ViewModelLocator.MainStatic;
            Assert.Equal(new[] { "Mock Book 1", "Mock Book 2" }, main.Books.Select(b => b.Title));

            main.AddBookCommand.Execute(null);
            Assert.Equal(3, main.Books.Count);

            Book first = main.Books[0];
            first.RemoveBookCommand.Execute(null);
            // Removing the first book leaves Mock Book 2 and the added book, whose title is null;
            // the message for a book not in the list then removes nothing.
            Assert.Equal(new[] { "Mock Book 2", null }, main.Books.Select(b => b.Title));
            Messenger.Default.Send(new RemoveBookMessage(new Book()));
            Assert.Equal(2, main.Books.Count);

            main.Cleanup();
            main.Books[0].RemoveBookCommand.Execute(null);
            Assert.Equal(2, main.Books.Count);
        }
    }
}
