/*
 * These xUnit tests call the FormatString and FormatStringMax functions directly with SqlTypes
 * values, checking how placeholders are ordered and formatted and how NULL format and NULL values
 * come out. The last test reads Install.sql from the test output folder and uses reflection to
 * check that every SQL function binds to a method of the same name with the same parameters in
 * order.
 */
using System;
using System.Data.SqlTypes;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Elronor.SqlClr
{
    public class FormatStringTests
    {
        // Typed sql_variant values are placed in order and formatted by their format items.
        [Fact]
        public void FormatStringFormatsTypedValuesInOrder()
        {
            // Invariant culture fixes the group and decimal separators in N2 and the date
            // separator that "/" stands for in MM/dd, so the expected strings hold on any machine.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            var day = new SqlDateTime(2026, 12, 11);
            Assert.Equal("2026-12-11", FormatString.FormatString0("{0:yyyy-MM-dd}", day).Value);
            Assert.Equal("tea 1,234.50", FormatString.FormatString1("{0} {1:N2}", new SqlString("tea"), new SqlDecimal(1234.5m)).Value);
            // The values are placed in reverse order, 3 then 2, and D3 pads the 7 to 007.
            Assert.Equal("3 2 007", FormatString.FormatString2("{2} {1} {0:D3}", new SqlInt32(7), new SqlInt64(2), new SqlByte(3)).Value);
            Assert.Equal("True 0.5 2.00 12/11", FormatString.FormatString3("{0} {1} {2:F2} {3:MM/dd}", SqlBoolean.True, new SqlDouble(0.5), new SqlMoney(2m), day).Value);
        }

        // nvarchar(max) values are placed in order, a NULL value as empty.
        [Fact]
        public void FormatStringMaxPlacesStringsInOrder()
        {
            SqlString a = "a", b = "b", c = "c", d = "d";
            Assert.Equal("[a]", FormatStringMax.FormatStringMax0("[{0}]", a).Value);
            Assert.Equal("b,a", FormatStringMax.FormatStringMax1("{1},{0}", a, b).Value);
            Assert.Equal("cab", FormatStringMax.FormatStringMax2("{2}{0}{1}", a, b, c).Value);
            Assert.Equal("dcba", FormatStringMax.FormatStringMax3("{3}{2}{1}{0}", a, b, c, d).Value);
            // A NULL argument leaves its slot empty, so only the brackets remain.
            Assert.Equal("[]", FormatStringMax.FormatStringMax0("[{0}]", SqlString.Null).Value);
        }

        // A NULL format gives SQL NULL in every function.
        [Fact]
        public void NullFormatGivesNull()
        {
            SqlString f = SqlString.Null, s = "x";
            Assert.True(FormatString.FormatString0(f, s).IsNull);
            Assert.True(FormatString.FormatString1(f, s, s).IsNull);
            Assert.True(FormatString.FormatString2(f, s, s, s).IsNull);
            Assert.True(FormatString.FormatString3(f, s, s, s, s).IsNull);
            Assert.True(FormatStringMax.FormatStringMax0(f, s).IsNull);
            Assert.True(FormatStringMax.FormatStringMax1(f, s, s).IsNull);
            Assert.True(FormatStringMax.FormatStringMax2(f, s, s, s).IsNull);
            Assert.True(FormatStringMax.FormatStringMax3(f, s, s, s, s).IsNull);
        }

        // A NULL sql_variant, as DBNull.Value or as a null SqlType, formats as empty.
        [Fact]
        public void NullValueFormatsAsEmpty()
        {
            // Neither NULL reaches N2, so both slots are empty.
            Assert.Equal("[][]", FormatString.FormatString1("[{0}][{1:N2}]", DBNull.Value, SqlInt32.Null).Value);
        }

        // Install.sql binds each function to the method of that name, with its parameters in order.
        [Fact]
        public void InstallSqlBindsEveryFunction()
        {
            var sql = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Install.sql"));
            // Group 1 is the function name, group 2 the rest of its line with the parameters, and
            // groups 3 and 4 are the class and method on the next line, so each binding must
            // follow its FUNCTION line directly.
            var binds = Regex.Matches(sql, @"FUNCTION dbo\.(\w+)(.*)\n.*\[Elronor\.SqlClr\.(\w+)\]\.\[(\w+)\]");
            // Eight is four arities times two classes.
            Assert.Equal(8, binds.Count);
            foreach (Match m in binds)
            {
                var method = typeof(FormatString).Assembly.GetType("Elronor.SqlClr." + m.Groups[3]).GetMethod(m.Groups[1].Value);
                Assert.Equal(m.Groups[1].Value, m.Groups[4].Value);
                // The method's parameter names, with "@" added, must match the @ names on the
                // FUNCTION line in the same order.
                Assert.Equal(method.GetParameters().Select(p => "@" + p.Name), Regex.Matches(m.Groups[2].Value, @"@\w+").Cast<Match>().Select(a => a.Value));
            }
        }
    }
}
