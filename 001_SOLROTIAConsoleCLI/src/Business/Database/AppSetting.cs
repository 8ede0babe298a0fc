/*
 * One settings row: its name, its value, and whether the value is stored encrypted.
 */
namespace SOLROTIA.Console.CLI.Business.Database
{
    class AppSetting
    {
        public bool Encrypt { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
