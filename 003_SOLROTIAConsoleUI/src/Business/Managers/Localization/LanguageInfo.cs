/*
 * Holds a culture name and a display name, both fixed once constructed.
 */
namespace SOLROTIA.Console.UI.Business.Managers.Localization;

public class LanguageInfo(string cultureName, string name)
{
	public string CultureName { get; } = cultureName;
	public string Name { get; } = name;
}
