// Stand-in for SQL Server: the values that pass between the TDS side (Tds*.cs) and the engine (Engine/*.cs).
using System;
using System.Collections.Generic;

namespace SqlServer
{
    /// <summary>A T-SQL type: Name lower-case as T-SQL spells it (int, bigint, smallint, tinyint, bit, decimal,
    /// numeric, money, float, real, datetime, datetime2, date, time, char, varchar, nchar, nvarchar, text, ntext,
    /// varbinary, binary, image, uniqueidentifier); Length in characters or bytes (-1 for max); Precision/Scale for decimal.</summary>
    public sealed class SqlType
    {
        public string Name;
        public int Length;
        public byte Precision;
        public byte Scale;
        public SqlType(string name, int length = 0, byte precision = 0, byte scale = 0) { Name = name; Length = length; Precision = precision; Scale = scale; }
        public override string ToString() => Name + (Length != 0 ? "(" + (Length < 0 ? "max" : Length.ToString()) + ")" : Precision != 0 ? "(" + Precision + "," + Scale + ")" : "");
    }

    /// <summary>A parameter of an RPC (sp_executesql's declared parameters, or a procedure's). Name with its '@'.
    /// Value: null for NULL, else int, long, short, byte, bool, decimal, double, float, string, DateTime, byte[], Guid.</summary>
    public sealed class Param
    {
        public string Name;
        public SqlType Type;
        public object Value;
        public bool IsOutput;
    }

    public sealed class Column
    {
        public string Name;
        public SqlType Type;
    }

    /// <summary>One result set: values already of the CLR type the column's SqlType sends (see Param.Value).</summary>
    public sealed class ResultSet
    {
        public List<Column> Columns = new List<Column>();
        public List<object[]> Rows = new List<object[]>();
    }

    /// <summary>What one statement gave back to the client, in order: a result set, or a row count (DONE token).</summary>
    public sealed class ResultItem
    {
        public ResultSet Set;       // null for a row count only
        public long? RowCount;      // rows affected (INSERT/UPDATE/DELETE) or selected; null when none is reported
    }

    public sealed class BatchResult
    {
        public List<ResultItem> Items = new List<ResultItem>();
        /// <summary>Output parameters of a procedure call, by name with '@', in the order they were passed.</summary>
        public List<Param> OutputParams = new List<Param>();
        /// <summary>The RETURN value of a procedure (0 when it returns none).</summary>
        public int? ReturnValue;
    }

    /// <summary>An error as SQL Server reports it (ERROR token): message number, severity class, state.</summary>
    public sealed class TSqlError : Exception
    {
        public int Number;
        public byte Class;
        public byte State = 1;
        public TSqlError(int number, string message, byte @class = 16) : base(message) { Number = number; Class = @class; }
    }
}
