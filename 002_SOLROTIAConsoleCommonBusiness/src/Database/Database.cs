/*
 * Carries a database's name as a single settable string property.
 */
namespace SOLROTIA.Console.Common.Business.Database
{

    public class Database
    {
        public string Name { get; set; }
    }
}
