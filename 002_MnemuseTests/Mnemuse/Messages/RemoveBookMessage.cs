using Mnemuse.ViewModel;

namespace Mnemuse.Messages
{
	/// <summary>
	/// Asks for a book to be removed from the book list.
	/// </summary>
	public class RemoveBookMessage
	{
		public RemoveBookMessage(Book book)
		{
			Book = book;
		}

		public Book Book { get; private set; }
	}
}
