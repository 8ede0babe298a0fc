/*
 * Exception reporting that the jobs database is too full, naming the table in its message.
 */
using System;

namespace SOLROTIA.Common.Exceptions
{
    public class JobsDatabaseTooFullException : Exception
    {
        public JobsDatabaseTooFullException(string tablename)
            : base(String.Format("Jobs database too full. Table: {0}", tablename))
        {
        }
    }
}
