-- Declares the assembly and its eight functions to SQL Server; sqlcmd sets DllPath (README).
CREATE ASSEMBLY [Elronor.SqlClr] FROM '$(DllPath)' WITH PERMISSION_SET = SAFE;
GO
CREATE FUNCTION dbo.FormatString0(@format nvarchar(4000), @arg0 sql_variant) RETURNS nvarchar(4000)
AS EXTERNAL NAME [Elronor.SqlClr].[Elronor.SqlClr.FormatString].[FormatString0];
GO
CREATE FUNCTION dbo.FormatString1(@format nvarchar(4000), @arg0 sql_variant, @arg1 sql_variant) RETURNS nvarchar(4000)
AS EXTERNAL NAME [Elronor.SqlClr].[Elronor.SqlClr.FormatString].[FormatString1];
GO
CREATE FUNCTION dbo.FormatString2(@format nvarchar(4000), @arg0 sql_variant, @arg1 sql_variant, @arg2 sql_variant) RETURNS nvarchar(4000)
AS EXTERNAL NAME [Elronor.SqlClr].[Elronor.SqlClr.FormatString].[FormatString2];
GO
CREATE FUNCTION dbo.FormatString3(@format nvarchar(4000), @arg0 sql_variant, @arg1 sql_variant, @arg2 sql_variant, @arg3 sql_variant) RETURNS nvarchar(4000)
AS EXTERNAL NAME [Elronor.SqlClr].[Elronor.SqlClr.FormatString].[FormatString3];
GO
CREATE FUNCTION dbo.FormatStringMax0(@format nvarchar(max), @arg0 nvarchar(max)) RETURNS nvarchar(max)
AS EXTERNAL NAME [Elronor.SqlClr].[Elronor.SqlClr.FormatStringMax].[FormatStringMax0];
GO
CREATE FUNCTION dbo.FormatStringMax1(@format nvarchar(max), @arg0 nvarchar(max), @arg1 nvarchar(max)) RETURNS nvarchar(max)
AS EXTERNAL NAME [Elronor.SqlClr].[Elronor.SqlClr.FormatStringMax].[FormatStringMax1];
GO
CREATE FUNCTION dbo.FormatStringMax2(@format nvarchar(max), @arg0 nvarchar(max), @arg1 nvarchar(max), @arg2 nvarchar(max)) RETURNS nvarchar(max)
AS EXTERNAL NAME [Elronor.SqlClr].[Elronor.SqlClr.FormatStringMax].[FormatStringMax2];
GO
CREATE FUNCTION dbo.FormatStringMax3(@format nvarchar(max), @arg0 nvarchar(max), @arg1 nvarchar(max), @arg2 nvarchar(max), @arg3 nvarchar(max)) RETURNS nvarchar(max)
AS EXTERNAL NAME [Elronor.SqlClr].[Elronor.SqlClr.FormatStringMax].[FormatStringMax3];
GO
