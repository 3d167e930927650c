/*
 * Batches snapshot updates and deletes, and Commit turns the batch into a disposable
 * IOMTransactionResult. IsEmpty tells whether anything was appended. The internal companion
 * appends raw events against a named table and id field.
 */
using System;
using SOLLAVEX.Configuration.Interop;

namespace SOLLAVEX.Configuration;

public interface IOMTransaction : IDisposable
{
    string Name { get; }

    /// <summary>
    /// Both append methods return the transaction, so
    /// batch.AppendUpdate(a).AppendDelete(b).Commit() is a valid chain.
    /// </summary>
    IOMTransaction AppendUpdate(params IOMSnapshot[] objs);

    IOMTransaction AppendDelete(params IOMSnapshot[] objs);

    IOMTransactionResult Commit();

    bool IsEmpty { get; }
}

internal interface IOMTransactionInternal
{
    bool AppendUpdate(ParamListHolderPtr theevents, string table, string idfield);
}
