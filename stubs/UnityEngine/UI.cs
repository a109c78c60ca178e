// Stand-in for the UnityEngine.UI namespace: the code imports it but uses none of it, so only the namespace exists.
namespace UnityEngine.UI
{
	internal static class NamespaceMarker { }
}
