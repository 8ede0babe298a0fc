/*
 * Holds the few connection fields read from a database row. InitFromDataRow builds an instance
 * through the private constructor, converts the ID, RepositoryID and OwnerUserId strings to Guids,
 * and reads ConnectionType as an integer.
 */
using System;
using System.Data;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.Utils;

namespace SOLROTIA.Console.Common.Business.Database.Connection.Model
{
    public class SimpleConnectionData
    {
        public SimpleConnectionData(Guid id)
        {
            Id = id;
        }

        /// <summary>
        /// Private, so only code inside this class, such as InitFromDataRow, can create an instance
        /// without supplying an Id first.
        /// </summary>
        private SimpleConnectionData() { }


        /// <summary>
        /// Connection Id
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Repository Id
        /// </summary>
        public Guid RepositoryID { get; set; }


        public string Data { get; set; }

        public ConnectionType ConnectionType { get; set; }

        public Guid OwnerUserId { get; set; }

        /// <summary>
        /// Read the required fields from this connection.
        /// </summary>
        /// <param name="row">A connection DataRow</param>
        public static SimpleConnectionData InitFromDataRow(DataRow row)
        {
            return new SimpleConnectionData()
            {
                Id = DataRowHelper.GetStringField(row, "ID").ToGuid(),
                RepositoryID = DataRowHelper.GetStringField(row, "RepositoryID").ToGuid(),
                Data = DataRowHelper.GetStringField(row, "Data"),
                ConnectionType = (ConnectionType)DataRowHelper.GetIntField(row, "ConnectionType", 0),
                OwnerUserId = DataRowHelper.GetStringField(row, "OwnerUserId").ToGuid()
            };
        }

        public override string ToString()
        {
            return $"Connection Id: {Id}";
        }
    }
}
