/*
 * Checks that running a Book's remove command publishes a RemoveBookMessage through the default
 * MvvmLight messenger, carrying that same Book. The test is asynchronous: it registers the handler
 * first, then executes the command. It finishes only when the handler calls EnqueueTestComplete.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Microsoft.Silverlight.Testing;
using Mnemuse.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using Mnemuse.Messages;

namespace Mnemuse.Tests.Tests
{
	[TestClass]
	public class BookTest : SilverlightTest
	{
		[ClassInitialize]
		public void Init()
		{
		}

		[TestMethod]
		[Asynchronous]
		public void RemoveCommandExecuteSendsMessage()
		{
			Book victim = new Book();

			Messenger.Default.Register<RemoveBookMessage>(this, (wrapper) =>
			{
				System.Diagnostics.Debug.WriteLine("Received book removal message from Book view model.");
				Microsoft.VisualStudio.TestTools.UnitTesting.Assert.AreEqual<Book>(victim, wrapper.Book);
				EnqueueTestComplete();
			});

			victim.RemoveBookCommand.Execute(null);
		}

		[ClassCleanup]
		public void Cleanup()
		{
		}
	}
}
