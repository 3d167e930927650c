/*
 * Wraps an array of disposable items so they can be indexed, enumerated and disposed as one
 * object. ExcludeFromDispose accepts one item or many, and Extract takes a predicate and returns
 * another IArrayDisposer<T>.
 */
using System;
using System.Collections.Generic;

namespace SOLLAVEX.Configuration;

public interface IArrayDisposer<T> : IDisposable, IEnumerable<T> where T : IDisposable
{
    T[] Value { get; }

    T this[int idx] { get; }

    int Length { get; }

    void ExcludeFromDispose(T t);

    void ExcludeFromDispose(IEnumerable<T> objs);

    IArrayDisposer<T> Extract(Func<T, bool> filter);
}
