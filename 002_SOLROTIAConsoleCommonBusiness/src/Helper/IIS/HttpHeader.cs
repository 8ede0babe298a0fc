/*
 * Holds a settable, unvalidated pair of name and value strings.
 */
namespace SOLROTIA.Console.Common.Business.Helper.IIS
{
    public class HttpHeader
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
