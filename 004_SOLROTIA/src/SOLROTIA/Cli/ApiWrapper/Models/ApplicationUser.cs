using System;

namespace SOLROTIA.Cli.ApiWrapper.Models
{
	/// <summary>
	/// An application user: the key and secret it signs in with, and the Id the server assigned when it was saved.
	/// </summary>
	public class ApplicationUser
	{
		public Guid Id { get; set; }

		public string Key { get; set; }

		public string Name { get; set; }

		public string Secret { get; set; }

		public bool CanSaveRecordings { get; set; }
	}
}
