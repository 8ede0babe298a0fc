/*
 * Holds the criteria for filtering log entries. Every criterion can be left unset. The constructor
 * starts Text and UserName as empty strings, while the nullable criteria start as null.
 */
using System;
using System.Linq;
using System.ComponentModel;

namespace SOLROTIA.Console.Common.Business.Database.Entities.Log
{
    public class LogFilter
    {
        /// <summary>
        /// The default constructor sets up the default values.
        /// </summary>
        public LogFilter()
        {

            this.Text = string.Empty;
            this.UserName = string.Empty;
        }
        public Daldevel.RemoteDesktopManager.LogMessageCategory? Category { get; set; }

        /// <summary>
        /// DefaultValue only informs designers and serializers and does not assign the property. A
        /// new filter therefore starts at the enum's zero value.
        /// </summary>
        [DefaultValue(Daldevel.RemoteDesktopManager.ConnectionLogGridDateKind.All)]
        public Daldevel.RemoteDesktopManager.ConnectionLogGridDateKind DateKind { get; set; }

        [DefaultValue(null)]
        public DateTime? FromDate { get; set; }

        [DefaultValue(null)]
        public Daldevel.RemoteDesktopManager.LogMessageType? MessageType { get; set; }

        [DefaultValue("")]
        public Guid? RepositoryID { get; set; }

        [DefaultValue("")]
        public string Text { get; set; }

        [DefaultValue(null)]
        public DateTime? ToDate { get; set; }

        [DefaultValue("")]
        public string UserName { get; set; }
    }
}
