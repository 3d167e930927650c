/*
 * Refers to a DN by ID and number, expandable through GetFullSnapshot.
 */
using System;
using System.Collections.Generic;

namespace SOLLAVEX.Configuration;

public interface DNRef
{
    int ID { get; }
    string Number { get; }
    bool SystemDN { get; }

    DN GetFullSnapshot();
}
