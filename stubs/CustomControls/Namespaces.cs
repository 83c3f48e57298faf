// Stand-in for the namespaces UiSupport and FormHeader that the program imports (TimeBiller/MainForm.Menus.cs)
// and uses nothing from: a namespace exists in metadata only with a type in it.
namespace UiSupport
{
	internal static class NamespaceMarker { }
}

namespace FormHeader
{
	internal static class NamespaceMarker { }
}
