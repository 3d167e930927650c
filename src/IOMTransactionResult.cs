/*
 * Result of IOMTransaction.Commit: a Name and an Explanation string, disposable like the
 * transaction.
 */
using System;

namespace SOLLAVEX.Configuration;

public interface IOMTransactionResult : IDisposable
{
    string Name { get; }

    string Explanation { get; }
}
