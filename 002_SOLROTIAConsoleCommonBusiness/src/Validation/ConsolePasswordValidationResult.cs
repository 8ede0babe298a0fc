namespace SOLROTIA.Console.Common.Business.Validation
{
    /// <summary>
    /// Outcome of checking a console password against the stored hash.
    /// </summary>
    public enum ConsolePasswordValidationResult
    {
        PasswordValid,
        PasswordInvalid,
        Disabled
    }
}
