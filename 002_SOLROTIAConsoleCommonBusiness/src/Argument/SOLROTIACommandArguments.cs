/*
 * Base class for every command's argument class. It holds the options all commands share (command
 * name, console password, debug, verbose, path, instance type, signature check) and provides
 * ToJson. ToJson serializes either the object itself or a shallow copy in which each writable
 * public property marked SensitiveInformation has been reset, including properties declared on
 * subclasses. This keeps secrets out of the JSON unless the caller passes
 * serializeSensitiveInformation.
 */
using SOLROTIA.Console.Common.Attributes;
using SOLROTIA.Console.Common.Business.Instance.Enums;
using SOLROTIA.Console.Common.Extensions;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace SOLROTIA.Console.Common.Business.Argument
{
    public class SOLROTIACommandArguments
    {
        /// <summary>
        /// gets or sets the command
        /// KEEP THIS PROPERTY FIRST BECAUSE IT IS EXTRACTED FIRST BEFORE PARSING ALL ARGUMENTS
        /// </summary>
        [JsonProperty(PropertyName = "command")]
        public string Command { get; set; }

        [Argument("console-pwd", "cpwd")]
        [HiddenArgument("consolepwd")]
        [Description("Password to your Daldevel Server Console")]
        [JsonProperty(PropertyName = "console-pwd")]
        [SensitiveInformation]
        public string ConsolePassword { get; set; }

        /// <summary>
        /// Excluded from JSON and has no argument attribute.
        /// </summary>
        [JsonIgnore]
        public string DatabaseUserCountWarningMessage { get; set; }



        [ArgumentNonValue("debug")]
        [Description("Activate debug mode")]
        [JsonProperty(PropertyName = "debug")]
        public bool DebugMode { get; set; }

        [Argument("solrotia-path", "solrotia")]
        [HiddenArgument("solrotiaPath")]
        [Description("Web site/web app IIS path to your Daldevel Server (ex.: Default Web Site/brarovan) or physical path to your web app root folder (ex.: c:\\inetpub\\wwwroot\\brarovan)")]
        [JsonProperty(PropertyName = "solrotia-path")]
        public string SOLROTIAPath { get; set; } // @"Default Web Site/brarovan" @"c:\inetpub\wwwroot\brarovan"

        [ArgumentNonValue("skip-signature-validation")]
        [Description("Skip package signature validation")]
        [JsonProperty(PropertyName = "skip-signature-validation")]
        public bool SkipSignatureValidation { get; set; }



        public string ToJson(bool formatted = false, bool serializeSensitiveInformation = false)
        {
            return (serializeSensitiveInformation ? this : this.ClearSensitiveInformation()).ToJSON(formatted);
        }

        private object ClearSensitiveInformation()
        {
            // Returns null unless the property's DeclaringType is a value type; in that case it
            // returns a default instance of that type.
            object GetEmptyValue(PropertyInfo member)
            {
                if (!(member.DeclaringType?.IsValueType ?? false)) return null;

                return Activator.CreateInstance(member.DeclaringType);
            }

            // MemberwiseClone makes a shallow copy, so resetting properties on it leaves this
            // instance's values intact. Reference-type members such as nested objects are shared,
            // not copied.
            object arguments = this.MemberwiseClone();
            IEnumerable<PropertyInfo> GetSensitiveProperties()
            {
                // GetType() returns the runtime subclass, so sensitive properties declared on
                // derived argument classes are found too. Properties without a setter are skipped
                // because SetValue could not assign them.
                return arguments.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(m => m.SetMethod != null && m.GetCustomAttribute<SensitiveInformationAttribute>(true) != null);
            }

            foreach (var p in GetSensitiveProperties())
            {
                p.SetValue(arguments, GetEmptyValue(p));
            }

            return arguments;
        }

        [Description("Instance Type flag")]
        [Argument("instance-type")]
        [JsonProperty(PropertyName = "instance-type")]
        public InstanceType InstanceType { get; set; } = InstanceType.IIS;

        [ArgumentNonValue("verbose", "v")]
        [Description("Verbose flag")]
        [JsonProperty(PropertyName = "verbose")]
        public bool Verbose { get; set; } = true;
    }
}
