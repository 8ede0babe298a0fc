// Stand-in for the maker's library (Daldevel.Authenticode, Daldevel.Resources.Extensions, Daldevel.ModelGenerator): file signatures, enum texts and a code-generation marker.
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;

namespace Daldevel.Authenticode
{
    public class SignatureInfo
    {
        public X509Certificate2 SignerCertificate { get; set; }
    }

    public static class SignatureHelper
    {
        /// <summary>
        /// The Authenticode signer of the file, or null when the file carries no signature that
        /// can be read.
        /// </summary>
        public static SignatureInfo GetSignatureEx(string path)
        {
            try
            {
                X509Certificate signer = X509Certificate.CreateFromSignedFile(path);
                return new SignatureInfo { SignerCertificate = new X509Certificate2(signer) };
            }
            catch (CryptographicException)
            {
                return null;
            }
        }
    }
}

namespace Daldevel.Resources.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>
        /// The display text of an enum value: its [Description] when it has one, otherwise its
        /// name with spaces between words; a value with several names shows its first declared one.
        /// Other values give their ToString().
        /// </summary>
        public static string GetEnumText<T>(T value)
        {
            if (value == null)
            {
                return string.Empty;
            }

            Type type = value.GetType();
            if (!type.IsEnum)
            {
                return value.ToString();
            }

            FieldInfo field = type.GetFields(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(f => value.Equals(f.GetValue(null)));
            string name = field?.Name ?? value.ToString();
            var description = field?.GetCustomAttributes(typeof(DescriptionAttribute), false).OfType<DescriptionAttribute>().FirstOrDefault();
            if (description != null)
            {
                return description.Description;
            }

            return Regex.Replace(name, "(?<=[a-z0-9])(?=[A-Z])", " ");
        }
    }
}

namespace Daldevel.ModelGenerator.Attributes
{
    /// <summary>Marks a class for which client-side models are generated.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum)]
    public sealed class AngularModelGeneratorAttribute : Attribute
    {
        /// <summary>Which of the generated model sets include the class.</summary>
        public int[] Includes { get; set; }
    }
}
