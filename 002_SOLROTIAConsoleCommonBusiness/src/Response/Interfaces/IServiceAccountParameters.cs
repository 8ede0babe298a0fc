/*
 * Carries a service account string together with a service user name and password, all of them
 * settable.
 */
namespace SOLROTIA.Console.Common.Business.Response.Interfaces
{
    public interface IServiceAccountParameters
    {
        public string ServiceAccountString { get; set; }

        public string ServicePassword { get; set; }

        public string ServiceUserName { get; set; }
    }
}
