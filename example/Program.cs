// Stands in for SQL Server, which can't be had here: hands a format and one to four values
// to the functions as SQL Server hands over literals, and prints each result.
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Globalization;
using System.Linq;

namespace Elronor.SqlClr
{
    public static class Program
    {
        // Calls FormatString(n-1) with typed values and FormatStringMax(n-1) with strings.
        public static int Main(string[] args)
        {
            // One format and one to four values, matching the four functions in each class.
            if (args.Length < 2 || args.Length > 5)
            {
                Console.Error.WriteLine("usage: FORMAT VALUE [VALUE...] (one to four values)");
                return 2;
            }
            var values = args.Skip(1).ToArray();
            Print(typeof(FormatString), ToSqlString(args[0]), values.Select(ToVariant));
            Print(typeof(FormatStringMax), ToSqlString(args[0]), values.Select(v => (object)ToSqlString(v)));
            return 0;
        }

        // Calls the class's function by name, as EXTERNAL NAME binds it, and prints NULL for a SQL NULL.
        private static void Print(Type type, SqlString format, IEnumerable<object> values)
        {
            var arguments = new object[] { format }.Concat(values).ToArray();
            // The method suffix is the value count less one: a format and three values make four
            // arguments, so FormatString2 is called.
            var result = (SqlString)type.GetMethod(type.Name + (arguments.Length - 2)).Invoke(null, arguments);
            Console.WriteLine(result.IsNull ? "NULL" : result.Value);
        }

        // Types a literal for a sql_variant: a whole number as int, another number as numeric.
        private static object ToVariant(string literal)
        {
            int i;
            decimal d;
            if (literal == "NULL") return DBNull.Value;
            // Int is tried first so a whole number stays int; "1.5" or "3000000000" fails here and
            // becomes numeric, and text neither accepts goes as nvarchar.
            if (int.TryParse(literal, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out i)) return new SqlInt32(i);
            if (decimal.TryParse(literal, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return new SqlDecimal(d);
            return ToSqlString(literal);
        }

        // Types a literal as nvarchar, the word NULL as a SQL NULL.
        private static SqlString ToSqlString(string literal)
        {
            return literal == "NULL" ? SqlString.Null : new SqlString(literal);
        }
    }
}
