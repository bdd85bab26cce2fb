/*
 * Exposes SQL Server CLR scalar functions that fill a composite format string with one to four
 * arguments. Each function packs its arguments into an array, unwraps the SQL type wrappers to
 * plain .NET values through SqlTypeToNetType, and passes the result to string.Format. A NULL
 * format returns SQL NULL.
 */
using System;
using System.Data.SqlTypes;
using Microsoft.SqlServer.Server;

namespace Elronor.SqlClr
{
    public class FormatString
    {
        // Formats a string using the specified format string and parameters.
        [SqlFunction(IsDeterministic = true, DataAccess = DataAccessKind.None)]
        public static SqlString FormatString0(SqlString format, object arg0)
        {
            if (!format.IsNull)
            {
                string f = format.Value;
                // The array keeps argument order, so {0} takes arg0 and {1} takes arg1; with
                // format "{0}-{1}", SqlInt32 5 and SqlString "a" give "5-a".
                object[] o = { arg0 };
                return string.Format(f, SqlTypeToNetType(o));
            }
            // The arguments are not examined when the format is NULL.
            return SqlString.Null;
        }

        // Formats a string using the specified format string and parameters.
        [SqlFunction(IsDeterministic = true, DataAccess = DataAccessKind.None)]
        public static SqlString FormatString1(SqlString format, object arg0, object arg1)
        {
            if (!format.IsNull)
            {
                string f = format.Value;
                object[] o = { arg0, arg1 };
                return string.Format(f, SqlTypeToNetType(o));
            }
            return SqlString.Null;
        }

        // Formats a string using the specified format string and parameters.
        [SqlFunction(IsDeterministic = true, DataAccess = DataAccessKind.None)]
        public static SqlString FormatString2(SqlString format, object arg0, object arg1, object arg2)
        {
            if (!format.IsNull)
            {
                string f = format.Value;
                object[] o = { arg0, arg1, arg2 };
                return string.Format(f, SqlTypeToNetType(o));
            }
            return SqlString.Null;
        }

        // Formats a string using the specified format string and parameters.
        [SqlFunction(IsDeterministic = true, DataAccess = DataAccessKind.None)]
        public static SqlString FormatString3(SqlString format, object arg0, object arg1, object arg2, object arg3)
        {
            if (!format.IsNull)
            {
                string f = format.Value;
                object[] o = { arg0, arg1, arg2, arg3 };
                return string.Format(f, SqlTypeToNetType(o));
            }
            return SqlString.Null;
        }

        internal static object[] SqlTypeToNetType(params object[] sqlValue)
        {
            // ConvertAll returns a new array of the same length in the same order, so placeholder
            // indexes still line up with the caller's arguments.
            return Array.ConvertAll(sqlValue, ConvertSqlTypeToNetType);
        }

        private static object ConvertSqlTypeToNetType(object sqlValue)
        {
            var nullable = sqlValue as INullable;
            // A SQL NULL becomes a null reference, which string.Format prints as empty text; an
            // argument that does not implement INullable is also turned into null here.
            if (nullable == null || nullable.IsNull) return null;

            // Value is read only after IsNull was ruled out, so these reads do not throw
            // SqlNullValueException.
            if (sqlValue is SqlString) return ((SqlString)sqlValue).Value;
            if (sqlValue is SqlInt16) return ((SqlInt16)sqlValue).Value;
            if (sqlValue is SqlInt32) return ((SqlInt32)sqlValue).Value;
            if (sqlValue is SqlInt64) return ((SqlInt64)sqlValue).Value;
            if (sqlValue is SqlSingle) return ((SqlSingle)sqlValue).Value;
            if (sqlValue is SqlDouble) return ((SqlDouble)sqlValue).Value;
            if (sqlValue is SqlDateTime) return ((SqlDateTime)sqlValue).Value;
            if (sqlValue is SqlMoney) return ((SqlMoney)sqlValue).Value;
            if (sqlValue is SqlDecimal) return ((SqlDecimal)sqlValue).Value;
            if (sqlValue is SqlBoolean) return ((SqlBoolean)sqlValue).Value;
            if (sqlValue is SqlByte) return ((SqlByte)sqlValue).Value;
            if (sqlValue is SqlGuid) return ((SqlGuid)sqlValue).Value;
            if (sqlValue is SqlXml) return ((SqlXml)sqlValue).Value;

            // Other INullable types, such as SqlBinary, pass through unchanged and are printed
            // with their own ToString.
            return sqlValue;
        }
    }
}
