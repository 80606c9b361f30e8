// Stand-in for the WPF designer host's API: the namespaces Microsoft.Windows.Design.Documents, .Policy and
// .Scenarios, which 010 imports and takes no type from. A namespace exists in an assembly only through a type in it.
namespace Microsoft.Windows.Design.Documents
{
    internal static class NamespaceMarker
    {
    }
}

namespace Microsoft.Windows.Design.Policy
{
    internal static class NamespaceMarker
    {
    }
}

namespace Microsoft.Windows.Design.Scenarios
{
    internal static class NamespaceMarker
    {
    }
}
