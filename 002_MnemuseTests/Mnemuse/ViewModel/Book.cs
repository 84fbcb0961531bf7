using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Mnemuse.Messages;

namespace Mnemuse.ViewModel
{
	/// <summary>
	/// The view model of one book.
	/// </summary>
	public class Book : ViewModelBase
	{
		public Book() : this(new Model.Book())
		{
		}

		public Book(Model.Book model)
		{
			Title = model.Title;
			// The main view model removes the book when it receives the message.
			RemoveBookCommand = new RelayCommand(() => Messenger.Default.Send(new RemoveBookMessage(this)));
		}

		public string Title { get; private set; }

		public RelayCommand RemoveBookCommand { get; private set; }
	}
}
