/*
 * Holds books and characters in memory in place of a real service provider, and the constructor
 * seeds it with two books and three characters. Each Save call clears its list and refills it from
 * the given sequence. Each Load call returns an array copy, so a later save does not change what
 * an earlier load returned.
 */
using System;
using System.Windows;
using Mnemuse.Model;
using System.Collections.Generic;

namespace Mnemuse.Tests.Mocks
{
	public class MockMnemuseServiceProvider : Mnemuse.Model.IMnemuseServiceProvider
	{
		List<Book> bookList;
		List<Character> characterList;

		public MockMnemuseServiceProvider()
		{
			bookList = new List<Book>();
			bookList.Add(new Book { ID = Guid.NewGuid(), Title = "Mock Book 1", Description = "Mock Book Number 1" });
			bookList.Add(new Book { ID = Guid.NewGuid(), Title = "Mock Book 2", Description = "Mock Book Number 2" });

			characterList = new List<Character>();
			characterList.Add(new Character { Name = "Mock Character 1" });
			characterList.Add(new Character { Name = "Mock Character 2" });
			characterList.Add(new Character { Name = "Mock Character 3" });
		}

        /// <summary>
        /// The bookId is not used, so every book shares this one character list.
        /// </summary>
        public void SaveCharacters(Guid bookId, IEnumerable<Character> characters)
        {
		    characterList.Clear();
            characterList.AddRange(characters);
        }

        public IEnumerable<Character> LoadCharacters(Guid bookId)
        {
			return characterList.ToArray();
        }

        public void SaveBooks(IEnumerable<Book> books)
        {
		    bookList.Clear();
            bookList.AddRange(books);
        }

        public IEnumerable<Book> LoadBooks()
        {
			return bookList.ToArray();
        }

	}
}
