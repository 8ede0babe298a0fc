/*
 * Lists the outcomes of a server login attempt, including many two-factor and directory states. No
 * member has an explicit value, so each is numbered by its position. Error is 0, the default, and
 * Success is 1.
 */
namespace SOLROTIA.Cli.ApiWrapper.Enums
{
	public enum ServerLoginResult
	{
		Error,
		Success,
		InvalidUserNamePassword,
		InvalidDataSource,
		DisabledDataSource,
		InvalidSubscription,
		TooManyUserForTheLicense,
		ExpiredSubscription,
		InGracePeriod,
		DisabledUser,
		UserNotFound,
		LockedUser,
		NotApprovedUser,
		BlackListed,
		InvalidIP,
		UnableToCreateUser,
		TwoFactorTypeNotConfigured,
		TwoFactorTypeActivatedNotAllowedClientSide,
		DomainNotTrusted,
		UserDoesNotBelongToDefaultDomain,
		InvalidGeoIP,
		TwoFactorIsRequired,
		TwoFactorPreconfigured,
		TwoFactorSecondStepIsRequired,
		TwoFactorUserIsDenied,
		TwoFactorSmsSended,
		TwoFactorTimeout,
		TwoFactorUserLockedOut,
		TwoFactorUserFraud,
		TwoFactorUserEmailNotConfigured,
		TwoFactorUserSmsNotConfigured,
		NotInTrustedGroup,
		ServerNotResponding,
		NotAccessToApplication,
		DirectoryNotResponding,
		WindowsAuthenticationFailure,
		/// <summary>
		/// Inserting or reordering members shifts every later number, which changes the meaning of
		/// any value stored or exchanged as an integer.
		/// </summary>
		ForcePasswordChange
	}
}
