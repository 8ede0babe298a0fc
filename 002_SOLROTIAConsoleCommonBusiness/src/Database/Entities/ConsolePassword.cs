/*
 * Serializes to XML under the root element SOLROTIAConsolePassword and holds a saved password
 * string together with its state.
 */
using System;
using System.Xml.Serialization;

namespace SOLROTIA.Console.Common.Business.Database.Entities
{
    [XmlRoot("SOLROTIAConsolePassword")]
    public class ConsolePassword
    {
        public string PasswordSaved { get; set; }

        public SOLROTIAConsolePasswordState PasswordState { get; set; }
    }
}
