/*
 * Reads objects by integer id or as a full array. T is covariant, so an IOMGetter<Group> can stand
 * in for an IOMGetter<DN>, because Group extends DN.
 */
namespace SOLLAVEX.Configuration;

internal interface IOMGetter<out T>
{
    T GetByID(int id);

    T[] All();
}
