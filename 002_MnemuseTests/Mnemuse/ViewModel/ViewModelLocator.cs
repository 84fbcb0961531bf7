using Mnemuse.Model;

namespace Mnemuse.ViewModel
{
	/// <summary>
	/// Holds the service provider and the main view model made from it.
	/// </summary>
	public class ViewModelLocator
	{
		public static IMnemuseServiceProvider ServiceProvider { get; set; }

		public static MainViewModel MainStatic { get; private set; }

		/// <summary>
		/// Makes a new main view model from the current ServiceProvider.
		/// </summary>
		public static void CreateMain()
		{
			MainStatic = new MainViewModel(ServiceProvider);
		}
	}
}
