/*
 * Hosting types are numbered from 1, so the default value 0 names neither type.
 */
namespace SOLROTIA.Console.Common.Business.Instance.Enums
{ 
    public enum InstanceType
    {
        IIS = 1,
        Kestrel = 2,
    }
}
