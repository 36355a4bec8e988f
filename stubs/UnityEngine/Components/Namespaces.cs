// Stand-in for UnityEngine.Rendering and UnityEngine.Assertions: src imports both namespaces but
// uses nothing from them, so each holds one internal placeholder.
namespace UnityEngine.Rendering
{
	internal static class RenderingNamespace
	{
	}
}

namespace UnityEngine.Assertions
{
	internal static class Assert
	{
	}
}
