
/*
 * Adds Save and a bool-returning Refresh to the removable contract; Group, IVR, Queue and other
 * configuration types inherit it.
 */
namespace SOLLAVEX.Configuration;

public interface IOMStorable : IOMRemovable
{
    bool Refresh();

    void Save();
}
