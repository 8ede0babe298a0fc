/*
 * Pairs an IIS feature name with whether it is installed.
 */
namespace SOLROTIA.Console.UI.Business.Models
{
	public class IISFeature
	{
		public string Feature { get; set; }	

		public bool Installed { get; set; }
	}
}
