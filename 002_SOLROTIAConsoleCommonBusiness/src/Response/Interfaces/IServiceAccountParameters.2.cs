/*
 * Holds the service account type, user name and password, all as settable strings.
 */
namespace SOLROTIA.Console.Common.Business.Response.interfaces
{
    public interface IServiceAccountParameters
    {
        string ServiceAccountString { get; set; }

        string ServicePassword { get; set; }

        string ServiceUserName { get; set; }
    }
}
