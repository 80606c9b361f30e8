// Stand-in for the WPF designer host's API, namespace Microsoft.Windows.Design: only the members the plug-ins call;
// and the namespace Microsoft.Windows.Design.Extensibility, which 006 imports and takes no type from.
using System;

namespace Microsoft.Windows.Design
{
    /// <summary>Says whether a control type shows in the designer's toolbox.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed partial class ToolboxBrowsableAttribute : Attribute
    {
        public ToolboxBrowsableAttribute(bool browsable)
        {
            Browsable = browsable;
        }

        public bool Browsable { get; private set; }
    }
}

namespace Microsoft.Windows.Design.Extensibility
{
    /// <summary>No API: a namespace exists in an assembly only through a type in it.</summary>
    internal static class NamespaceMarker
    {
    }
}
