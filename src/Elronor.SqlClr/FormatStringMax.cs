using System.Data.SqlTypes;
using Microsoft.SqlServer.Server;

namespace Elronor.SqlClr
{
    /// <summary>
    /// Arguments are typed SqlString, so each reaches string.Format as text, and a specifier such
    /// as {0:N2} has no effect on it.
    /// </summary>
    public class FormatStringMax
    {
        // Formats a string using the specified format string
        // and parameter strings.
        [SqlFunction(IsDeterministic = true, DataAccess = DataAccessKind.None)]
        public static SqlString FormatStringMax0(SqlString format, SqlString arg0)
        {
            // A NULL format returns NULL, and NULL arguments format as empty strings.
            if (!format.IsNull)
            {
                // The single SqlString is wrapped into a one-element params array, so its text, or
                // null for NULL, fills {0}.
                return string.Format(format.Value, FormatString.SqlTypeToNetType(arg0));
            }
            return SqlString.Null;
        }

        // Formats a string using the specified format string
        // and parameter strings.
        [SqlFunction(IsDeterministic = true, DataAccess = DataAccessKind.None)]
        public static SqlString FormatStringMax1(SqlString format, SqlString arg0, SqlString arg1)
        {
            if (!format.IsNull)
            {
                return string.Format(format.Value, FormatString.SqlTypeToNetType(arg0, arg1));
            }
            return SqlString.Null;
        }

        // Formats a string using the specified format string
        // and parameter strings.
        [SqlFunction(IsDeterministic = true, DataAccess = DataAccessKind.None)]
        public static SqlString FormatStringMax2(SqlString format, SqlString arg0, SqlString arg1, SqlString arg2)
        {
            if (!format.IsNull)
            {
                return string.Format(format.Value, FormatString.SqlTypeToNetType(arg0, arg1, arg2));
            }
            return SqlString.Null;
        }

        // Formats a string using the specified format string
        // and parameter strings.
        [SqlFunction(IsDeterministic = true, DataAccess = DataAccessKind.None)]
        public static SqlString FormatStringMax3(SqlString format, SqlString arg0, SqlString arg1, SqlString arg2,
            SqlString arg3)
        {
            if (!format.IsNull)
            {
                // Four values fill {0} to {3}, and a higher index throws FormatException.
                return string.Format(format.Value, FormatString.SqlTypeToNetType(arg0, arg1, arg2, arg3));
            }
            return SqlString.Null;
        }
    }
}
