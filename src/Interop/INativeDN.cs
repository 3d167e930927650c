/*
 * Declares an internal contract exposing one read-only Wdn value.
 */
namespace SOLLAVEX.Configuration.Interop
{
	interface INativeDN
	{
		Wdn fkiddn { get; }
	}
}
