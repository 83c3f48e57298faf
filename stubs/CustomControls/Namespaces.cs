// Stand-in for the namespaces UiSupport and FormHeader that the program imports (007/TimeBiller/MainForm.cs:23,26)
// and uses nothing from: a namespace exists in metadata only with a type in it.
namespace UiSupport
{
	internal static class NamespaceMarker { }
}

namespace FormHeader
{
	internal static class NamespaceMarker { }
}
