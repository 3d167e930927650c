namespace SOLLAVEX.Configuration;

/// <summary>
/// Filled by IPhoneSystem.GetInternalStat: the native handles that wrappers hold open.
/// </summary>
public class InternalStat
{
    public long ActiveHandles { get; internal set; }
}

/// <summary>
/// Filled by IPhoneSystem.GetInternalHeapStat: the managed heap of this process.
/// </summary>
public class InternalHeapStat
{
    public long TotalMemory { get; internal set; }

    public int Collections { get; internal set; }
}
