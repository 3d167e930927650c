/*
 * A From and To pair of number strings, snapshot-capable and disposable.
 */
using System;
using System.Collections.Generic;

namespace SOLLAVEX.Configuration;

public interface DNRange : IOMSnapshot, IDisposable
{
    string From { get; set; }
    string To { get; set; }
}
