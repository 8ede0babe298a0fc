/*
 * Turns a log filter into a SQL WHERE fragment and a matching SqlParameter array. Each criterion
 * is fed to the inherited WhereClauseBuilder, which collects the clause text in its where list and
 * the parameters in its parameters list. The date bounds get their own method so that a two-sided
 * range becomes a single BETWEEN clause.
 */
using SOLROTIA.Console.Common.Business.Database.Entities.Log;
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Managers;

namespace SOLROTIA.Console.Common.Business.Database
{
    public class LogMessageWhereClauseBuilder: WhereClauseBuilder
    {
        public (string, SqlParameter[]) Build(LogFilter filter)
        {
            if (filter == null)
                return (string.Empty, Array.Empty<SqlParameter>());

            // For the repository criterion, ISNULL maps rows whose RepositoryID is NULL to the
            // default repository ID. Filtering by the default repository therefore also returns
            // those rows.
            Add(filter.Category, "(Category = @Category)", "@Category")
                .Add(filter.MessageType, "(MessageType = @MessageType)","@MessageType")
                .Add(filter.UserName, "(UserName LIKE @UserName)", "@UserName", 256, true)
                .Add(filter.Text, "(Message LIKE @text OR Title LIKE @text)", "@text", 1000, true)
                .Add(filter.RepositoryID.HasValue, "ISNULL(RepositoryID, @DefaultRepositoryID) = @RepositoryID", 
                    new (string, SqlDbType, object, int?)[]
                    {
                        ("@DefaultRepositoryID", SqlDbType.UniqueIdentifier, ConnectionDefinitionManager.DefaultRepositoryID, null),
                        ("@RepositoryID", SqlDbType.UniqueIdentifier, filter.RepositoryID, null)
                    });

            // Added last, so any date clause appears after the other criteria in the joined
            // output.
            Add(filter.FromDate, filter.ToDate);
			(List<string> where, List<SqlParameter> parameters) = Build();
            // A non-null filter with no criteria set yields an empty where clause.
            string whereClause = string.Join(" AND ", where);
            // For example, Category plus both dates gives "(Category = @Category) AND
            // (CreationDate BETWEEN @fromDate AND @toDate)" with three parameters.
            return (whereClause, parameters.ToArray());
        }
        
        /// <summary>
        /// BETWEEN is inclusive at both ends. With only one bound, the flag passed to the inherited
        /// Add selects the one-sided comparison, which reuses the same parameter names as the range
        /// case.
        /// </summary>
        private WhereClauseBuilder Add(DateTime? from, DateTime? to)
        {
            if (from.HasValue && to.HasValue)
            {
                where.Add("(CreationDate BETWEEN @fromDate AND @toDate)");
                parameters.Add(new SqlParameter
                {
                    ParameterName = "@fromDate",
                    SqlDbType = SqlDbType.DateTime,
                    Value = from.Value
                });

                parameters.Add(new SqlParameter
                {
                    ParameterName = "@toDate",
                    SqlDbType = SqlDbType.DateTime,
                    Value = to.Value
                });
            }
            else
            {
                Add(from.HasValue, "(CreationDate >= @fromDate)", "@fromDate", SqlDbType.DateTime, from);
                Add(to.HasValue, "(CreationDate <= @toDate)", "@toDate", SqlDbType.DateTime, to);
            }
            return this;
        }
    }
}
