/*
 * A character's name, which the provider saves and loads under a book's ID.
 */
namespace Mnemuse.Model
{
	public class Character
	{
		public string Name { get; set; }
	}
}
