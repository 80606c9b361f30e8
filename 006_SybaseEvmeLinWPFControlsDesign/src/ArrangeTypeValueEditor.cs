/*
 * Enum property editor built on EnumValueEditor and constructed with an empty template key.
 */
namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public class ArrangeTypeValueEditor : EnumValueEditor
    {
        public ArrangeTypeValueEditor() : base("") { }
    }
}
