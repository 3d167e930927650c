/*
 * Adds Delete to the snapshot contract; IOMStorable builds on it with Refresh and Save.
 */
namespace SOLLAVEX.Configuration;

public interface IOMRemovable : IOMSnapshot
{
    void Delete();
}
