using System;
using System.Data;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Business;

namespace SOLROTIA.Console.Common.Business.Database.Entities.Log
{
    /// <summary>
    /// One audit log entry read from a database row.
    /// </summary>
    public class LogMessage
    {
        public DateTime CreationDate { get; set; }

        public Guid Id { get; set; }

        public string Message { get; set; }

        public LogMessageType MessageType { get; set; }

        public string Title { get; set; }

        public string Username { get; set; }

        /// <summary>
        /// Creates a LogMessage instance from a DataRow
        /// </summary>
        /// <param name="row">The DataRow instance to read.</param>
        /// <param name="toLocalTime">True to adjust the creation date to the local time zone.</param>
        /// <returns>A LogMessage instance</returns>
        public static LogMessage FromDataRow(DataRow row, bool toLocalTime)
        {
            // The date is converted to local time only when asked. ToLocalTime depends on the Kind
            // value that the helper gives the date.
            var creationDate = DataRowHelper.GetDateTimeField(row, "CreationDate");

            return new LogMessage()
            {
                CreationDate = toLocalTime ? creationDate.ToLocalTime() : creationDate,
                Id = DataRowHelper.GetGuidField(row, "ID"),
                Message = DataRowHelper.GetStringField(row, "Message"),
                MessageType = (LogMessageType)DataRowHelper.GetIntField(row, "MessageType", 0),
                Title = DataRowHelper.GetStringField(row, "Title"),
                Username = DataRowHelper.GetStringField(row, "Username")
            };
        }
    }
}
