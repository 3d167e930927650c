/*
 * Internal contract that exposes fkidgateway as a Wgateway and reloads the object from a
 * WBatchUpdater.WBatchResult.
 */
using SOLLAVEX.Configuration.Interop;
using static SOLLAVEX.Configuration.PhoneSystem;

namespace SOLLAVEX.Configuration;

internal interface INativeGateway
{
    Wgateway fkidgateway { get; }

    void ReloadFromBatch(WBatchUpdater.WBatchResult updater);
}
