// Stand-in for the maker's library (Daldevel.RemoteDesktopManager.Business): the data-source settings stored as XML in the database.
using System;
using System.ComponentModel;
using System.IO;
using System.Xml.Linq;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Settings of a data source, read from and written to the XML kept in the database.
    /// Elements this class does not know are skipped when reading.
    /// </summary>
    [XmlRoot("DataSourceSettings")]
    public class DataSourceSettings
    {
        public string DBID { get; set; }

        public DefaultBoolean AllowSubConnection { get; set; }

        public bool AllowVirtualGroups { get; set; }

        public bool AllowLocalPasswordTemplates { get; set; }

        public bool AllowLocalTemplates { get; set; }

        public bool IsLockedDownByDefault { get; set; }

        public PasswordPwnedUsage PasswordPwnedUsage { get; set; }

        public PasswordComplexityTemplateUsage CustomUserPasswordTemplateUsage { get; set; }

        public int CustomUserPasswordMinimumLength { get; set; }

        public int CustomUserPasswordMinimumLowercase { get; set; }

        public int CustomUserPasswordMinimumUppercase { get; set; }

        public int CustomUserPasswordMinimumNumeric { get; set; }

        public int CustomUserPasswordMinimumSymbols { get; set; }

        public string SecurityProviderName { get; set; }

        public string SecurityProviderSettings { get; set; }

        public SortableBindingList<UserInfoTemplate> UserTemplates { get; set; } = new SortableBindingList<UserInfoTemplate>();

        /// <summary>Reads settings whatever the name of the root element.</summary>
        public static DataSourceSettings FromXml(string xml)
        {
            XElement root = XElement.Parse(xml);
            root.Name = "DataSourceSettings";
            using (var reader = root.CreateReader())
            {
                return (DataSourceSettings)new XmlSerializer(typeof(DataSourceSettings)).Deserialize(reader);
            }
        }

        public bool HasSecurityProvider()
        {
            return !string.IsNullOrEmpty(SecurityProviderName);
        }

        /// <summary>
        /// Every setting of this class is shared by all machines, so both modes write the same XML.
        /// </summary>
        public string ToXml(SerializationMode mode = SerializationMode.Normal)
        {
            return SerializationManager.SaveObjectToString(this);
        }
    }

    /// <summary>Settings a user keeps in the data source.</summary>
    public class DataSourceUserSettings
    {
        public string SecurityProviderSettings { get; set; }
    }

    /// <summary>The settings given to a data source when it is created.</summary>
    public class CreateDatabaseSettings
    {
        public bool AllowSubConnection { get; set; } = true;

        public bool AllowVirtualGroups { get; set; } = true;

        public bool AllowLocalPasswordTemplates { get; set; }

        public bool AllowLocalTemplates { get; set; }

        public bool IsLockedDownByDefault { get; set; }

        public bool EnablePwnedCheckByDefault { get; set; } = true;
    }

    /// <summary>A BindingList whose items can be sorted by a bound grid.</summary>
    public class SortableBindingList<T> : BindingList<T>
    {
    }
}
