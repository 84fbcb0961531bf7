/*
 * A stored book's ID, title and description, which the provider saves and loads.
 */
using System;

namespace Mnemuse.Model
{
	public class Book
	{
		public Guid ID { get; set; }

		public string Title { get; set; }

		public string Description { get; set; }
	}
}
