// Stand-in for the WPF designer host's API, namespace Microsoft.Windows.Design: only the members the plug-ins call.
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
