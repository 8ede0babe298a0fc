using Daldevel.RemoteDesktopManager.Business;
using Microsoft.Data.SqlClient;
using System.Data;

namespace SOLROTIA.Console.Common.Business.Database
{
    /// <summary>
    /// Collects WHERE conditions together with their SqlParameters, so a condition and the
    /// parameters it names are always added or skipped as one unit.
    /// </summary>
    public class WhereClauseBuilder
    {
        protected readonly List<SqlParameter> parameters = [];
        protected readonly List<string> where = [];

        /// <summary>
        /// Adds a condition to the WHERE clause and associates parameters.
        /// </summary>
        /// <param name="hasValue">Determines if the condition is added based on the presence of a value.</param>
        /// <param name="whereStatement">The SQL statement for the WHERE condition.</param>
        /// <param name="parameters">The parameters to be added to the query.</param>
        public WhereClauseBuilder Add(bool hasValue, string whereStatement, params (string parameterName, SqlDbType sqlDbType, object value, int? size)[] parameters)
        {
            // When hasValue is false, neither the condition nor any of its parameters is added, so
            // the clause never names a parameter that was not supplied.
            if (hasValue)
            {
                @where.Add(whereStatement);
                foreach (var (parameterName, sqlDbType, value, size) in parameters)
                {
                    // A null size becomes 0, which leaves SqlClient to infer the size from the
                    // value.
                    this.parameters.Add(new SqlParameter
                    {
                        ParameterName = parameterName,
                        SqlDbType = sqlDbType,
                        Value = value,
                        Size = size ?? 0
                    });
                }
            }

            return this;
        }

        /// <summary>
        /// Adds a condition to the WHERE clause and associates a parameter.
        /// </summary>
        /// <param name="hasValue">Determines if the condition is added based on the presence of a value.</param>
        /// <param name="whereStatement">The SQL statement for the WHERE condition.</param>
        /// <param name="parameterName">The name of the parameter.</param>
        /// <param name="sqlDbType">The SQL data type of the parameter.</param>
        /// <param name="value">The value of the parameter.</param>
        public WhereClauseBuilder Add(bool hasValue, string whereStatement, string parameterName, SqlDbType sqlDbType, object value, int? size = null)
        {
            return Add(hasValue, whereStatement, [(parameterName, sqlDbType, value, size)]);
        }

        
        public WhereClauseBuilder Add<T>(T? value, string whereStatement, string parameterName) where T : struct
        {
            // The SqlDbType is inferred by SqlClient from the value's CLR type.
            var sqlDbType = value.HasValue ? new SqlParameter { Value = value.Value }.SqlDbType : SqlDbType.Int;
            return Add(value.HasValue, whereStatement, parameterName, sqlDbType, value);
        }

        /// <summary>
        /// Null or empty text skips the condition. With useLikeStatement the value gets % wildcards
        /// around it; % or _ already inside the value are passed through unchanged.
        /// </summary>
        public WhereClauseBuilder Add(string value, string whereStatement, string parameterName, int size, bool useLikeStatement = true)
        {
            return Add(
                !string.IsNullOrEmpty(value),
                whereStatement,
                parameterName,
                SqlDbType.NVarChar,
                useLikeStatement ? LikeEscapeString(value) : value,
                size);
        }

        /// <summary>
        /// Constructs the WHERE clause and the list of parameters.
        /// </summary>
        /// <returns>A tuple containing the list of WHERE conditions and the list of parameters.</returns>
        public (List<string> whereClause, List<SqlParameter> parameters) Build()
        {
            // Returns the builder's own lists rather than copies, so a later Add also changes a
            // tuple that was already returned.
            return (@where, parameters);
        }
        
        /// <summary>
        /// Example: "abc" becomes "%abc%", and an existing leading or trailing % is not doubled.
        /// Empty input returns "%" when either flag is set.
        /// </summary>
        private string LikeEscapeString(string value, bool startTag = true, bool endTag = true)
        {
            if (string.IsNullOrEmpty(value))
            {
                return (startTag || endTag) ? "%" : string.Empty;
            }

            if (startTag && !value.EndsWith("%"))
            {
                value += "%";
            }

            if (endTag && !value.StartsWith("%"))
            {
                value = "%" + value;
            }

            return value;
        }
    }
}
