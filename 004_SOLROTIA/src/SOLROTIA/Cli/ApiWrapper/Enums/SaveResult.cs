/*
 * Lists the outcomes a save or update call can report. Error is the first member, so it is value 0
 * and the default of an unassigned SaveResult. Every member except Success carries a Description
 * attribute with readable text.
 */
namespace SOLROTIA.Cli.ApiWrapper.Enums
{	
	using System.ComponentModel;

	public enum SaveResult
	{
		[Description("An error has occured.")]
		Error,
		/// <summary>
		/// Success is value 1 and has no Description attribute.
		/// </summary>
		Success,
		[Description("Access was denied.")]
		AccessDenied,
		[Description("Invalid data was provided.")]
		InvalidData,
		[Description("Item already exists.")]
		AlreadyExists,
		[Description("Maximum number of users allowed was reached.")]
		MaximumReached,
		[Description("Item was not found.")]
		NotFound,
		[Description("License has expired.")]
		LicenseExpired,
		[Description("An unknown error has occured.")]
		Unknown,
		[Description("Two-factor type was not configured.")]
		TwoFactorTypeNotConfigured,
		[Description("Redirection to login.")]
		WebApiRedirectToLogin,
		[Description("LoginEmail provided is already in use.")]
		DuplicateLoginEmail
	}
}
