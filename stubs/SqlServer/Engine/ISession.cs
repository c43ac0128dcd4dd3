// Stand-in for SQL Server: what the TDS side asks of the engine, one ISession per client connection.
using System;
using System.Collections.Generic;

namespace SqlServer
{
    public interface ISession : IDisposable
    {
        /// <summary>An SQL batch, or sp_executesql's statement with its declared parameters (parameters may be empty).
        /// Throws TSqlError on a failing statement (earlier items are lost, as the client sees only the error).</summary>
        BatchResult Execute(string sql, IReadOnlyList<Param> parameters);
        /// <summary>A stored procedure called by name (RPC), name as sent (may be schema- or db-qualified).</summary>
        BatchResult ExecuteProcedure(string name, IReadOnlyList<Param> parameters);
        void BeginTransaction();
        void CommitTransaction();
        void RollbackTransaction();
        /// <summary>sp_reset_connection: roll back what is open, drop the session's temp tables.</summary>
        void Reset();
    }
}
