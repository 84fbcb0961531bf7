/*
 * Tests MainViewModel against the mock provider. Class setup points the ViewModelLocator at the
 * mock, builds the main view model and keeps it for every test. Class cleanup then releases it.
 */
using System;
using System.Linq;
using Mnemuse.ViewModel;
using Mnemuse.Tests;

namespace Mnemuse.Tests.Tests
{
	using Microsoft.VisualStudio.TestTools.UnitTesting;
	using Microsoft.Silverlight.Testing;
	using GalaSoft.MvvmLight;

	[TestClass]
	public class MainViewModelTest : SilverlightTest
	{
		private MainViewModel main;
		private Model.IMnemuseServiceProvider dummyProvider;

		[ClassInitialize]
		public void Init()
		{
			dummyProvider = new Mnemuse.Tests.Mocks.MockMnemuseServiceProvider();
			ViewModelLocator.ServiceProvider = dummyProvider;
			ViewModelLocator.CreateMain();
			main = ViewModelLocator.MainStatic;
		}

		[ClassCleanup]
		public void Cleanup()
		{
			main.Cleanup();
			main = null;
		}

		[TestMethod]
		[Description("Verifies that executing the AddBookCommand adds a book to book list")]
		public void AddCommandExecuteAddsBook()
		{
			int oldCount = main.Books.Count;
			main.AddBookCommand.Execute(null);
			Assert.AreEqual<int>(oldCount + 1, main.Books.Count);
			// The starting count is expected to be the two books the mock seeds.
			Assert.AreEqual<int>(2, oldCount);
		}
	}
}
