using System.Collections.ObjectModel;
using System.Linq;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Mnemuse.Messages;
using Mnemuse.Model;

namespace Mnemuse.ViewModel
{
	/// <summary>
	/// The book list, loaded from the service provider.
	/// </summary>
	public class MainViewModel : ViewModelBase
	{
		public MainViewModel(IMnemuseServiceProvider provider)
		{
			Books = new ObservableCollection<Book>(provider.LoadBooks().Select(book => new Book(book)));
			AddBookCommand = new RelayCommand(() => Books.Add(new Book()));
			// Cleanup unregisters this receiver again.
			MessengerInstance.Register<RemoveBookMessage>(this, message => Books.Remove(message.Book));
		}

		public ObservableCollection<Book> Books { get; private set; }

		public RelayCommand AddBookCommand { get; private set; }
	}
}
