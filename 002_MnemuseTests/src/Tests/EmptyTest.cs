using Mnemuse.ViewModel;

namespace Mnemuse.Tests.Tests
{
	using Microsoft.VisualStudio.TestTools.UnitTesting;
	using Microsoft.Silverlight.Testing;
	#if SILVERLIGHT
	using Tag = Microsoft.Silverlight.Testing.TagAttribute;
	#endif

	// This is a simple test class that can be used to verify that
	// test infrastructure is working. There's only one empty test
	// and it should pass.
	[TestClass]
	public class EmptyTest : SilverlightTest
	{
		[TestMethod]
		[Tag("framework")]
		[Description("This is a dummy test that will always pass. If this fails, test framework is broken.")]
		public void AlwaysTrue()
		{
			Book bk = new Book();

			Assert.IsTrue(true);
		}
	}
}
