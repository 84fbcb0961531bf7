using System;
using System.Collections.Generic;

namespace Mnemuse.Model
{
	/// <summary>
	/// Where the books and their characters are kept.
	/// </summary>
	public interface IMnemuseServiceProvider
	{
		void SaveCharacters(Guid bookId, IEnumerable<Character> characters);

		IEnumerable<Character> LoadCharacters(Guid bookId);

		void SaveBooks(IEnumerable<Book> books);

		IEnumerable<Book> LoadBooks();
	}
}
