/*
 * Enum property editor built on EnumValueEditor and constructed with an empty template key.
 */
using System.Windows;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public class InkCompressionModeValueEditor : EnumValueEditor
    {
        public InkCompressionModeValueEditor() : base("") { }
    }
}
