/*
 * Holds get-only license details exposed through ILicense, plus one flag computed from the expiry
 * date.
 */
using Daldevel.RemoteDesktopManager.Business;
using System;

namespace SOLROTIA.Console.Common.Business
{
	public class License : ILicense
	{
		public int Count { get; }
		public DateTime ExpirationDate { get; }

		public bool IsCountry { get; }
		public bool IsExpired { get; }
		/// <summary>
		/// The flag is false once IsExpired is set; otherwise an expiry 10 days after DateTime.Now
		/// gives 10 days, under 30, so true, while 45 days gives false.
		/// </summary>
		public bool IsExpiringSoon => !IsExpired && ExpirationDate - DateTime.Now < TimeSpan.FromDays(30);
		public bool IsFree { get; }
		public bool IsGlobal { get; }
		public bool IsLegacy { get; }
		public bool IsRemoteDesktopManager { get; }
		public bool IsSite { get; }
		public bool IsSubscription { get; }
		public ProductLicense.ProductNames ProductName { get; }
		public ProductLicense.ProductTypes ProductType { get; }
		public DateTime RegistrationDate { get; }
	}
}
