using System;
using System.Data.Common;

namespace GenUtil;

/// <summary>
/// Wraps one DbConnection and the DbTransaction begun on it. Callers take both from here so that
/// every command they run joins the same transaction.
/// </summary>
public interface ITransactionManager : IDisposable {
    /// <summary>
    /// Gets or sets the connection.
    /// </summary>
    /// <value>The connection.</value>
    DbConnection Connection { get; set; }

    /// <summary>
    /// Gets or sets the transaction.
    /// </summary>
    /// <value>The transaction.</value>
    DbTransaction Transaction { get; set; }

    /// <summary>
    /// Commits this instance.
    /// </summary>
    void Commit();

    /// <summary>Disposes the multi op.</summary>
    void DisposeMultiOp();
}
