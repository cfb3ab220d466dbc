// Stand-in for the Vectrosity line-drawing plug-in: the scripts only import its namespace, which
// a compiled library shows through a type, so it holds one empty internal class.
namespace Vectrosity
{
	internal static class NamespaceMarker
	{
	}
}
